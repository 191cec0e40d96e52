/*
 * Shows a score popup's value with a leading plus sign, for example +50.
 */
using UnityEngine;
using TMPro;

public class ObjetoPuntaje : MonoBehaviour
{
    public TextMeshProUGUI texto;

    public void Configurar(float _valor)
    {
        texto.text = string.Format("+{0}", _valor);
    }
}
