/*
 * Drives the fury, hunger and score displays and also applies the gameplay rules behind them,
 * writing the values stored on GameController.singleton. Each bar has a chip image that jumps to
 * the new value and a main image that either catches up over frames or is set at once. Start
 * launches the passive fury and hunger loops, and each loop restarts itself as a new coroutine.
 * Full fury switches to Enojado and starts a discharge that ends in a win; full hunger ends the
 * game with a loss. Music, sounds and end menus are triggered through other singletons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GameUIController : MonoBehaviour
{
    public Image fillBarraFuria;
    public Image fillChipBarraFuria;
    public float velocidadChip;

    public TextMeshProUGUI textoFuria;
    public TextMeshProUGUI textoHambre;
    public TextMeshProUGUI textoPuntaje;
    public TextMeshProUGUI textoFeedBack;

    public GameObject objetoPuntaje;
    public GameObject canvas;

    public Image fillBarraHambre;
    public Image fillChipBarraHambre;

    /// <summary>
    /// These handles are stored so that eating can stop pending hunger growth and restart its
    /// timer.
    /// </summary>
    private Coroutine rutinaAumentarHambrePasiva, rutinaAumentarHambre;
 
    // Start is called before the first frame update
    void Start()
    {
        RestaurarValores();

        // The fury loop's handle is not kept; the loop ends on its own once fury is discharging or
        // the game is finished.
        StartCoroutine(RutinaAumentarFuriaPasiva());
        rutinaAumentarHambrePasiva = StartCoroutine(RutinaAumentarHambrePasiva());
    }

    public void RestaurarValores()
    {
        fillBarraFuria.fillAmount = 0;
        fillBarraHambre.fillAmount = 0;
        textoFuria.text = "Furia = 0%";
        textoHambre.text = "Hambre = 0%";
        textoPuntaje.text = "Puntaje : 0";
    }

    public void InstanciarPuntaje(Vector3 _posicionObjeto, int _puntaje)
    {
        // The screen-pixel result is used directly as the spawn position of an instance parented
        // under the canvas.
        Vector3 posicionEnCanvas = Camera.main.WorldToScreenPoint(_posicionObjeto);

        GameObject t_objetoPuntaje = Instantiate(objetoPuntaje, posicionEnCanvas, objetoPuntaje.transform.rotation, canvas.transform);
        t_objetoPuntaje.GetComponent<ObjetoPuntaje>().Configurar(_puntaje);
    }

    /// <summary>
    /// Example: fury 95 plus 10 gives 105, which is capped at 100. The state becomes Enojado, metal
    /// music starts, and the discharge starts only if it is not already running.
    /// </summary>
    public IEnumerator RutinaAumentarBarraDeFuria(float _furia)
    {
        GameController.singleton.furiaActual += _furia;

        if (GameController.singleton.furiaActual >= 100)
        {
            GameController.singleton.furiaActual = 100;

            GameController.singleton.estadoGameplay = GameController.EstadoGameplay.Enojado;

            MusicaController.singleton.ReproducirMusica(MusicaController.Temas.MusicaMetal);

            if (!GameController.singleton.descargandoFuria)
            {
                GameController.singleton.descargandoFuria = true;
                GameController.singleton.DescargarFuria();
                textoFeedBack.text = "Matalos a todos >:D";
            }
        }

        // Lerp from 0 to 1 equals furiaActual/100, clamped to the range 0 to 1, so the chip bar
        // snaps to the target at once.
        fillChipBarraFuria.fillAmount = Mathf.Lerp(0, 1, GameController.singleton.furiaActual / 100);
        int t_ValorPorcentajeFuria = Mathf.RoundToInt(GameController.singleton.furiaActual);
        textoFuria.text = string.Format("Furia = {0}%", t_ValorPorcentajeFuria);

        // This loop only ever raises the main bar, by velocidadChip per second; if the main bar is
        // already at or above the chip, nothing animates.
        while (fillBarraFuria.fillAmount < fillChipBarraFuria.fillAmount)
        {
            fillBarraFuria.fillAmount += velocidadChip * Time.deltaTime;

            yield return null;
        }
    }

    /// <summary>
    /// Example: with _furia at 10, fury drops from 100 to 0 in ten ticks of about one second each,
    /// and then the win sequence runs. _furia must be positive for the loop to end.
    /// </summary>
    public IEnumerator RutinaDescargarFuria(float _furia)
    {
       
        while (GameController.singleton.furiaActual > 0)
        {
            GameController.singleton.furiaActual -= _furia;

            if (GameController.singleton.furiaActual <= 0)
            {
                GameController.singleton.furiaActual = 0;
            }

            fillChipBarraFuria.fillAmount = Mathf.Lerp(0, 1, GameController.singleton.furiaActual / 100);
            fillBarraFuria.fillAmount = Mathf.Lerp(0, 1, GameController.singleton.furiaActual / 100);
            int t_ValorPorcentajeFuria = Mathf.RoundToInt(GameController.singleton.furiaActual);
            textoFuria.text = string.Format("Furia = {0}%", t_ValorPorcentajeFuria);

            fillBarraFuria.color = Color.red;

            // Both bars are set directly on each tick, so no catch-up animation is needed.
            yield return new WaitForSeconds(1);
        }

        // Setting Finalizado makes both passive loops stop at their next check.
        GameController.singleton.estadoGameplay = GameController.EstadoGameplay.Finalizado;
        textoFeedBack.text = "WIN";

        MusicaController.singleton.DetenerMusica();
        EfectosDeSonidoController.singleton.ReproducirEfecto(EfectosDeSonidoController.EfectosDeSonido.musicaWIN);

        FinalManager.singleton.ActivarMenuVictoria();
    }

    /// <summary>
    /// Adds aumentoFuriaPasivaPorSeg once every 3 seconds (1 + 2). descargandoFuria and Finalizado
    /// are checked only at the start of each cycle.
    /// </summary>
    private IEnumerator RutinaAumentarFuriaPasiva()
    {
        if (GameController.singleton.descargandoFuria || GameController.singleton.estadoGameplay == GameController.EstadoGameplay.Finalizado) yield break;

        yield return new WaitForSeconds(1);

        // This runs as a separate coroutine, so a cap reached here can start the discharge while
        // this cycle keeps waiting.
        StartCoroutine(RutinaAumentarBarraDeFuria(GameController.singleton.aumentoFuriaPasivaPorSeg));

        yield return new WaitForSeconds(2);

        // The current coroutine finishes right after starting its successor, so at most one
        // passive fury cycle is pending at a time.
        StartCoroutine(RutinaAumentarFuriaPasiva());
    }

    /// <summary>
    /// The score updates at once; yield break exists only so StartCoroutine can accept the method.
    /// </summary>
    public IEnumerator RutinaAumentarPuntaje(int _puntaje)
    {
        GameController.singleton.puntajeNivel += _puntaje;

        textoPuntaje.text = string.Format("Puntaje : {0}", GameController.singleton.puntajeNivel);
        
        yield break;
    }

    private IEnumerator RutinaAumentarHambrePasiva()
    {
        // A restarted loop exits at once while the state is Enojado or Finalizado, so hunger stops
        // growing during the fury phase.
        if (GameController.singleton.estadoGameplay == GameController.EstadoGameplay.Enojado || GameController.singleton.estadoGameplay == GameController.EstadoGameplay.Finalizado) yield break;

        // hambrePorSeg is added once per two-second cycle. For example, a value of 5 takes hunger
        // from 0 to 100 in 20 cycles, about 40 seconds.
        rutinaAumentarHambre = StartCoroutine(RutinaAumentarHambre(GameController.singleton.hambrePorSeg));

        yield return new WaitForSeconds(2);

        rutinaAumentarHambrePasiva = StartCoroutine(RutinaAumentarHambrePasiva());
    }

    public IEnumerator RutinaDisminuirHambre(float _hambre)
    {
        // Both routines are stopped before subtracting, so an unfinished increase animation cannot
        // keep pushing the main bar up. Restarting the passive loop below also resets its
        // two-second timer.
        if (rutinaAumentarHambre != null) StopCoroutine(rutinaAumentarHambre);
        if (rutinaAumentarHambrePasiva != null) StopCoroutine(rutinaAumentarHambrePasiva);

        // Example: hunger at 30 minus 50 gives -20, which is clamped to 0.
        GameController.singleton.hambreActual -= _hambre;
        if (GameController.singleton.hambreActual <= 0)
            GameController.singleton.hambreActual = 0;

        fillBarraHambre.fillAmount = Mathf.Lerp(0, 1, GameController.singleton.hambreActual / 100);
        fillChipBarraHambre.fillAmount = Mathf.Lerp(0, 1, GameController.singleton.hambreActual / 100);
        int t_ValorPorcentajeHambre = Mathf.RoundToInt(GameController.singleton.hambreActual);
        textoHambre.text = string.Format("Hambre = {0}%", t_ValorPorcentajeHambre);

        if (GameController.singleton.estadoGameplay != GameController.EstadoGameplay.Enojado || GameController.singleton.estadoGameplay != GameController.EstadoGameplay.Finalizado)
            rutinaAumentarHambrePasiva = StartCoroutine(RutinaAumentarHambrePasiva());

        yield break;
    }

    /// <summary>
    /// Reaching 100 clamps the value, plays the losing music, opens the starvation menu and sets
    /// Finalizado, which stops further passive hunger cycles.
    /// </summary>
    public IEnumerator RutinaAumentarHambre(float _hambre)
    {
        GameController.singleton.hambreActual += _hambre;
        if(GameController.singleton.hambreActual >= 100)
        {
            GameController.singleton.hambreActual = 100;

            MusicaController.singleton.ReproducirMusica(MusicaController.Temas.MusicaPerdiste);

            FinalManager.singleton.ActivarMenuMuerteDeHambre();

            GameController.singleton.estadoGameplay = GameController.EstadoGameplay.Finalizado;
        }


            fillChipBarraHambre.fillAmount = Mathf.Lerp(0, 1, GameController.singleton.hambreActual / 100);
        int t_ValorPorcentajeHambre = Mathf.RoundToInt(GameController.singleton.hambreActual);
        textoHambre.text = string.Format("Hambre = {0}%", t_ValorPorcentajeHambre);

        // The main bar starts catching up one frame after the chip bar has been set.
        yield return null;

        while (fillBarraHambre.fillAmount < fillChipBarraHambre.fillAmount)
        {
            fillBarraHambre.fillAmount += velocidadChip * Time.deltaTime;

            yield return null;
        }
    }

}
