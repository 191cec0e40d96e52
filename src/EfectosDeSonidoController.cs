/*
 * Plays one-shot sound clips, chosen by an enum value, through one shared AudioSource. Other
 * scripts reach it through a static singleton field. Each case plays a single assigned clip,
 * except MuertePersona, which picks one clip at random from an array. Because PlayOneShot is used,
 * clips can overlap each other and any clip already playing on the source.
 */
using UnityEngine;

public class EfectosDeSonidoController : MonoBehaviour
{
    public static EfectosDeSonidoController singleton;
    public enum EfectosDeSonido { ComerRaton, GatoAgarrado, MuertePersona, Aranazo, GatoTransformandose, musicaWIN }

    public AudioClip comerRaton;
    public AudioClip gatoAgarrado;
    public AudioClip[] muertePersona;
    public AudioClip aranazo;
    public AudioClip gatoTransformandose;

    public AudioClip musicaWIN;
    public AudioSource audioSource;

    private void Awake()
    {
        // Unlike GameController, there is no duplicate check here, so the last instance to wake
        // becomes the singleton.
        singleton = this;
    }

    void Start()
    {
        
    }

    public void ReproducirEfecto(EfectosDeSonido _tema)
    {
        switch (_tema)
        {
            case EfectosDeSonido.ComerRaton:
                audioSource.PlayOneShot(comerRaton);
                break;
            case EfectosDeSonido.GatoAgarrado:
                audioSource.PlayOneShot(gatoAgarrado);
                break;
            case EfectosDeSonido.MuertePersona:
                // The int overload of Range excludes its maximum, so the index stays inside the
                // array, which must be non-empty.
                int t_sonido = Random.Range(0, muertePersona.Length);
                audioSource.PlayOneShot(muertePersona[t_sonido]);
                break;
            case EfectosDeSonido.Aranazo:
                audioSource.PlayOneShot(aranazo);
                break;
            case EfectosDeSonido.GatoTransformandose:
                audioSource.PlayOneShot(gatoTransformandose);
                break;
            case EfectosDeSonido.musicaWIN:
                audioSource.PlayOneShot(musicaWIN);
                break;
        }
    }
}
