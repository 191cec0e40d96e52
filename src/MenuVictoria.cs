/*
 * Writes kill counts as "X n" and the level score into the assigned TextMeshPro labels. Callers
 * pass the three counts in, while the score is read from GameController.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class MenuVictoria : MonoBehaviour
{
    public GameObject imagenAbuelo;
    public TextMeshProUGUI textoAbuelo;
    public GameObject imageNino;
    public TextMeshProUGUI textoNino;
    public GameObject imagenRaton;
    public TextMeshProUGUI textoRaton;
    public TextMeshProUGUI textoPuntaje;

    public void ActualizarKills(int _killsAbuelos, int _killsNinos, int _killsRatones)
    {
        textoAbuelo.text = "X " + _killsAbuelos.ToString();
        textoNino.text = "X " + _killsNinos.ToString();
        textoRaton.text = "X " + _killsRatones.ToString();
    }
    public void ActualizarPuntaje()
    {
        // The score is read at call time, so calling this before the score is final shows an
        // earlier value.
        textoPuntaje.text = "Puntaje: " + GameController.singleton.puntajeNivel.ToString();
    }
}
