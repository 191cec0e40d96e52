/*
 * Holds the shared gameplay state: fury, hunger, score and the gameplay phase. Only one instance
 * is kept as a singleton. Each change request is forwarded as a coroutine from the
 * GameUIController on the same object, and that controller does the actual arithmetic. The
 * coroutines are started by this component, so disabling or destroying it stops them.
 */
using UnityEngine;
using TMPro;

public class GameController : MonoBehaviour
{
    public static GameController singleton;

    public enum EstadoGameplay { Menu, Tierno, Enojado, Finalizado}

    public Transform gatito;
    [HideInInspector] public GameUIController gameUIController;

    [HideInInspector] public float furiaActual;
    public float descargarDeFuria;
    public float aumentoFuriaPasivaPorSeg;
    public float hambrePorSeg;

    public int puntajeNivel;
    public int puntajeAlMatarPersona;
    public int puntajeAlMatarRaton;

    public float hambreActual;
    public float hambreDisminuidaPorRaton;
    
    public EstadoGameplay estadoGameplay;
    public bool descargandoFuria;

    private void Awake()
    {
        // The first instance is kept; a later one destroys its whole GameObject and returns before
        // wiring up the UI controller.
        if (singleton == null)
            singleton = this;
        else
        {
            Destroy(gameObject);
            return;
        }

        gameUIController = GetComponent<GameUIController>();
    }
    // Start is called before the first frame update
    void Start()
    {
        RestaurarValores();
    }

    /// <summary>
    /// Only fury and score are reset here; hunger keeps whatever value it already has.
    /// </summary>
    public void RestaurarValores()
    {
        furiaActual = 0;
        puntajeNivel = 0;
    }

    public void AumentarFuria(float _valor)
    {
        StartCoroutine(gameUIController.RutinaAumentarBarraDeFuria(_valor));
    }

    public void AumentarPuntaje(int _valor)
    {
        StartCoroutine(gameUIController.RutinaAumentarPuntaje(_valor));
    }

    /// <summary>
    /// The discharge amount comes from descargarDeFuria, which is removed once per second until
    /// fury reaches zero.
    /// </summary>
    public void DescargarFuria()
    {
        StartCoroutine(gameUIController.RutinaDescargarFuria(descargarDeFuria));
    }

    public void DisminuirHambre(float _hambre)
    {
        StartCoroutine(gameUIController.RutinaDisminuirHambre(_hambre));
    }

}
