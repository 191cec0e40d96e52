/*
 * Spawns an effect prefab, chosen by an enum value, at a given world position while keeping the
 * prefab's own rotation. Other scripts call it through a static singleton that Awake sets.
 */
using UnityEngine;

public class EfectosEspecialesController : MonoBehaviour
{
    public static EfectosEspecialesController singleton;
    public enum EfectosEsoeciales { MuerteRaton, MuertePersona, AtaqueGatito}

    public GameObject muerteRaton;
    public GameObject muertePersona;    
    public GameObject ataqueGatito;

    void Awake()
    {
        singleton = this;
    }
    void Start()
    {
    }

    /// <summary>
    /// Each call creates a new instance and does nothing else with it. A value without a case
    /// spawns nothing.
    /// </summary>
    public void ReproducirEfecto(EfectosEsoeciales _efecto, Vector3 _posicion)
    {
        switch (_efecto)
        {
            case EfectosEsoeciales.MuerteRaton:
                Instantiate(muerteRaton, _posicion, muerteRaton.transform.rotation);
                break;
            case EfectosEsoeciales.MuertePersona:
                Instantiate(muertePersona, _posicion, muertePersona.transform.rotation);
                break;
            case EfectosEsoeciales.AtaqueGatito:
                Instantiate(ataqueGatito, _posicion, ataqueGatito.transform.rotation);
                break;
        }
    }
}
