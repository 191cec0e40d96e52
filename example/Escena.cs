/*
 * Builds the level from GameObjects, adds each controller and fills its public fields with values,
 * child objects, texts, clips and inactive prefabs, then returns the GameController. Crear records
 * every object it makes, so the next Construir can first destroy the whole previous build.
 * Prefabs, effect templates and both end menus are hidden as soon as they are made, so scripts on
 * them stay asleep until they are cloned or shown.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the game's scene in code, as the scene file would. Its behaviours wake
/// on the first frame that Frames.Run runs.
/// </summary>
public static class Escena
{
    /// <summary>
    /// Every object Crear made in the last build; clones made later by Instantiate are not in it.
    /// </summary>
    private static readonly List<GameObject> objetos = new List<GameObject>();

    /// <summary>
    /// Builds the level anew, destroying what an earlier build left, and returns its GameController.
    /// </summary>
    public static GameController Construir()
    {
        // Destroyed objects compare equal to null at once and get no more messages; they leave the
        // scene when the next frame ends.
        foreach (GameObject t_objeto in objetos) GameObject.Destroy(t_objeto);
        objetos.Clear();

        // The only camera, at z = -10; the tests' score-label screen positions follow from this
        // camera and its depth.
        Crear("Main Camera", 0, 0, -10).AddComponent<Camera>();

        GameObject t_juego = Crear("GameController");
        GameController t_gameController = t_juego.AddComponent<GameController>();
        // The cat sits at x = -2, left of centre, which is why the tests see the first mice come
        // from the right-hand points.
        t_gameController.gatito = Crear("Gatito", -2, 0).transform;
        t_gameController.descargarDeFuria = 25;
        t_gameController.aumentoFuriaPasivaPorSeg = 20;
        t_gameController.hambrePorSeg = 5;
        t_gameController.estadoGameplay = GameController.EstadoGameplay.Tierno;

        GameUIController t_ui = t_juego.AddComponent<GameUIController>();
        t_ui.fillBarraFuria = Crear("FillBarraFuria").AddComponent<Image>();
        t_ui.fillChipBarraFuria = Crear("FillChipBarraFuria").AddComponent<Image>();
        t_ui.fillBarraHambre = Crear("FillBarraHambre").AddComponent<Image>();
        t_ui.fillChipBarraHambre = Crear("FillChipBarraHambre").AddComponent<Image>();
        t_ui.velocidadChip = 0.5f;
        t_ui.textoFuria = Texto("TextoFuria");
        t_ui.textoHambre = Texto("TextoHambre");
        t_ui.textoPuntaje = Texto("TextoPuntaje");
        t_ui.textoFeedBack = Texto("TextoFeedBack");
        t_ui.canvas = Crear("Canvas");
        t_ui.objetoPuntaje = Prefab("ObjetoPuntaje");
        // The label's text field points at the prefab's own TextMeshProUGUI; Instantiate remaps
        // such a field to the clone's own component, so each clone writes its own text.
        t_ui.objetoPuntaje.AddComponent<ObjetoPuntaje>().texto = t_ui.objetoPuntaje.AddComponent<TextMeshProUGUI>();

        MusicaController t_musica = Crear("MusicaController").AddComponent<MusicaController>();
        t_musica.audioSource = t_musica.gameObject.AddComponent<AudioSource>();
        t_musica.musicaTranquila = Clip("musicaTranquila");
        t_musica.musicaMetal = Clip("musicaMetal");
        t_musica.musicaFinalNivel = Clip("musicaFinalNivel");
        t_musica.musicaPerdiste = Clip("musicaPerdiste");

        EfectosDeSonidoController t_sonidos = Crear("EfectosDeSonidoController").AddComponent<EfectosDeSonidoController>();
        t_sonidos.audioSource = t_sonidos.gameObject.AddComponent<AudioSource>();
        t_sonidos.comerRaton = Clip("comerRaton");
        t_sonidos.gatoAgarrado = Clip("gatoAgarrado");
        t_sonidos.muertePersona = new[] { Clip("muertePersona1"), Clip("muertePersona2") };
        t_sonidos.aranazo = Clip("aranazo");
        t_sonidos.gatoTransformandose = Clip("gatoTransformandose");
        t_sonidos.musicaWIN = Clip("musicaWIN");

        EfectosEspecialesController t_efectos = Crear("EfectosEspecialesController").AddComponent<EfectosEspecialesController>();
        t_efectos.muerteRaton = Efecto("MuerteRaton");
        t_efectos.muertePersona = Efecto("MuertePersona");
        t_efectos.ataqueGatito = Efecto("AtaqueGatito");

        RatonSpawnController t_ratones = Crear("RatonSpawnController").AddComponent<RatonSpawnController>();
        t_ratones.prefabRaton = Prefab("Raton");
        t_ratones.tiempoEntreSpawns = 3;
        t_ratones.maxRatones = 3;
        // Two points on each side, at x = 8 and x = -8; with the cat moved to x = 2 the tests
        // expect the next mouse at x = -8.
        t_ratones.puntosDerecha = new[] { Crear("PuntoDerecha1", 8, 2).transform, Crear("PuntoDerecha2", 8, -2).transform };
        t_ratones.puntosIzquierda = new[] { Crear("PuntoIzquierda1", -8, 2).transform, Crear("PuntoIzquierda2", -8, -2).transform };

        FinalManager t_final = Crear("FinalManager").AddComponent<FinalManager>();
        t_final.menuVictoria = Crear("MenuVictoria").AddComponent<MenuVictoria>();
        t_final.menuVictoria.textoAbuelo = Texto("TextoAbuelo");
        t_final.menuVictoria.textoNino = Texto("TextoNino");
        t_final.menuVictoria.textoRaton = Texto("TextoRaton");
        t_final.menuVictoria.textoPuntaje = Texto("TextoPuntajeVictoria");
        // Hidden before any frame runs, so MenuVictoria does not wake until ActivarMenuVictoria
        // shows it; Program and the tests read the end of the level from these activeSelf flags.
        t_final.menuVictoria.gameObject.SetActive(false);
        t_final.menuMuerteDeHambre = Crear("MenuMuerteDeHambre");
        t_final.menuMuerteDeHambre.SetActive(false);
        return t_gameController;
    }

    private static GameObject Crear(string _nombre, float _x = 0, float _y = 0, float _z = 0)
    {
        GameObject t_objeto = new GameObject(_nombre);
        t_objeto.transform.position = new Vector3(_x, _y, _z);
        objetos.Add(t_objeto);
        return t_objeto;
    }

    /// <summary>
    /// A prefab is kept inactive, so its scripts run only in its clones.
    /// </summary>
    private static GameObject Prefab(string _nombre)
    {
        GameObject t_prefab = Crear(_nombre);
        // Hidden before any frame, so the template's behaviours never wake; a clone from
        // Instantiate starts active and wakes during that call.
        t_prefab.SetActive(false);
        return t_prefab;
    }

    /// <summary>
    /// An effect stops after a second and then removes itself.
    /// </summary>
    private static GameObject Efecto(string _nombre)
    {
        GameObject t_efecto = Prefab(_nombre);
        t_efecto.AddComponent<ParticleSystem>();
        t_efecto.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1;
        t_efecto.AddComponent<CFX_AutoDestructShuriken>();
        t_efecto.AddComponent<ObjetoFXController>();
        return t_efecto;
    }

    private static TextMeshProUGUI Texto(string _nombre)
    {
        return Crear(_nombre).AddComponent<TextMeshProUGUI>();
    }

    private static AudioClip Clip(string _nombre)
    {
        // A clip holds only its name, which is what the printed Play lines show.
        return new AudioClip { name = _nombre };
    }
}
