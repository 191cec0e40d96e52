using UnityEngine;

public class ObjetoFXController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Copies y into z, so objects higher up get a larger z.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
