/*
 * Holds the two end-of-level menus and shows one on request; Awake stores the instance in a static
 * field, so other scripts reach the latest woken one as FinalManager.singleton.
 */
using UnityEngine;

public class FinalManager : MonoBehaviour
{
    public static FinalManager singleton;

    public MenuVictoria menuVictoria;
    public GameObject menuMuerteDeHambre;

    private void Awake()
    {
        singleton = this;
    }

    /// <summary>
    /// Shows the victory menu with the level's score.
    /// </summary>
    public void ActivarMenuVictoria()
    {
        menuVictoria.gameObject.SetActive(true);
        menuVictoria.ActualizarPuntaje();
    }

    public void ActivarMenuMuerteDeHambre()
    {
        menuMuerteDeHambre.SetActive(true);
    }
}
