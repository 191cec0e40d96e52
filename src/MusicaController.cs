/*
 * Switches the background track, chosen by an enum value, on one AudioSource. Gameplay code
 * changes or stops the music through a static singleton that Awake sets.
 */
using UnityEngine;

public class MusicaController : MonoBehaviour
{
    public static MusicaController singleton;
    public enum Temas { MusicaTranquila, MusicaMetal, MusicaFinalNivel, MusicaPerdiste }

    public AudioClip musicaTranquila;
    public AudioClip musicaMetal;
    public AudioClip musicaFinalNivel;
    public AudioClip musicaPerdiste;

    public AudioSource audioSource;

    private void Awake()
    {
        singleton = this;
    }

    void Start()
    {
        // loop is set after the first Play but still applies to the current clip. ReproducirMusica
        // never changes it, so every later track loops too.
        ReproducirMusica(Temas.MusicaTranquila);
        audioSource.loop = true;
    }

    public void ReproducirMusica(Temas _tema)
    {
        // Stopping first means that asking for the same theme again restarts it from the
        // beginning.
        audioSource.Stop();

        switch (_tema)
        {
            case Temas.MusicaTranquila:
                audioSource.clip = musicaTranquila;
                break;
            case Temas.MusicaMetal:
                audioSource.clip = musicaMetal;
                break;
            case Temas.MusicaFinalNivel:
                audioSource.clip = musicaFinalNivel;
                break;
            case Temas.MusicaPerdiste:
                audioSource.clip = musicaPerdiste;
                break;
        }

        audioSource.Play();
    }

    /// <summary>
    /// Stop keeps the clip assigned, so a later Play would resume that same track.
    /// </summary>
    public void DetenerMusica()
    {
        audioSource.Stop();
    }
}
