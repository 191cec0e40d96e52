/*
 * Plays the level Escena builds and checks it through what the scripts expose: HUD texts and
 * fills, GameController's fields, the controllers' static singletons and the lines the stub audio
 * prints to a captured console. Registro goes on an inactive prefab, so the prefab never wakes
 * while every clone reports itself, letting a test count spawned mice, labels or effects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Put on a prefab, it records each clone as it wakes, so a test can find what was spawned.
/// </summary>
public class Registro : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives across tests; the JuegoTests constructor clears it.
    /// </summary>
    public static readonly List<GameObject> clones = new List<GameObject>();

    private void Awake()
    {
        // In the stub a clone wakes inside Instantiate, so it is listed as soon as it is spawned.
        clones.Add(gameObject);
    }
}

/// <summary>
/// Each test builds the scene of example/ anew; what the audio would play is read from the console.
/// </summary>
public class JuegoTests
{
    private readonly StringWriter salida = new StringWriter();
    private readonly GameController juego;

    private GameUIController UI => juego.gameUIController;

    public JuegoTests()
    {
        // Redirected before the build so every Play and Stop line from this test lands in salida.
        Console.SetOut(salida);
        Registro.clones.Clear();
        // xUnit makes a new instance per test, so each test rebuilds the level and Construir
        // destroys the previous test's objects.
        juego = Escena.Construir();
    }

    [Fact]
    public void G1_ElNivelEmpiezaEnCeroConLaMusicaTranquila()
    {
        juego.hambrePorSeg = 0;
        Frames.Run(0.02f);
        Assert.True(MusicaController.singleton != null && EfectosDeSonidoController.singleton != null
            && EfectosEspecialesController.singleton != null && RatonSpawnController.singleton != null && FinalManager.singleton != null);
        Assert.Equal("Furia = 0%", UI.textoFuria.text);
        Assert.Equal("Hambre = 0%", UI.textoHambre.text);
        Assert.Equal("Puntaje : 0", UI.textoPuntaje.text);
        Assert.EndsWith("Play musicaTranquila\n", salida.ToString());
        Assert.True(MusicaController.singleton.audioSource.loop);
    }

    [Fact]
    public void G1_UnSegundoGameControllerDestruyeSuObjeto()
    {
        Frames.Run(0.02f);
        GameObject t_segundo = new GameObject("OtroGameController");
        t_segundo.AddComponent<GameController>();
        t_segundo.AddComponent<GameUIController>();
        // The second controller wakes on this frame and its object is destroyed, leaving the first
        // as the singleton.
        Frames.Run(0.02f);
        Assert.True(t_segundo == null);
        Assert.Same(juego, GameController.singleton);
    }

    [Fact]
    public void G2_LaFuriaPasivaSubeCadaTresSegundos()
    {
        Frames.Run(1.1f);
        Assert.Equal("Furia = 20%", UI.textoFuria.text);
        Assert.Equal(0.2, UI.fillChipBarraFuria.fillAmount, 3);
        // The fill catches up at velocidadChip (0.5) a second from about 1 s on.
        Assert.InRange(UI.fillBarraFuria.fillAmount, 0.03f, 0.08f);
        Frames.Run(0.4f);
        // By 1.5 s the fill has closed the gap to the chip's 0.2.
        Assert.True(UI.fillBarraFuria.fillAmount >= 0.2f);
        Frames.Run(3);
        Assert.Equal("Furia = 40%", UI.textoFuria.text);
    }

    [Fact]
    public void G3_LaFuriaLlenaSeDescargaHastaGanar()
    {
        Frames.Run(0.02f);
        juego.AumentarPuntaje(30);
        juego.AumentarFuria(150);
        // Capped at 100, then the first discharge of 25 at once.
        Assert.Equal(75, juego.furiaActual);
        Assert.Equal(GameController.EstadoGameplay.Enojado, juego.estadoGameplay);
        Assert.Equal("Matalos a todos >:D", UI.textoFeedBack.text);
        Assert.Equal(Color.red, UI.fillBarraFuria.color);
        Assert.EndsWith("Play musicaMetal\n", salida.ToString());
        Frames.Run(1.5f);
        float t_furia = juego.furiaActual;
        Frames.Run(1);
        // One second between readings takes off exactly one discharge of 25.
        Assert.Equal(t_furia - 25, juego.furiaActual);
        Frames.Run(4);
        Assert.Equal(GameController.EstadoGameplay.Finalizado, juego.estadoGameplay);
        Assert.Equal("WIN", UI.textoFeedBack.text);
        // The last two lines: the metal track stops, then the win sound plays as a one-shot on the
        // effects source.
        Assert.EndsWith("Stop musicaMetal\nEfectosDeSonidoController: PlayOneShot musicaWIN\n", salida.ToString());
        Assert.True(FinalManager.singleton.menuVictoria.gameObject.activeSelf);
        Assert.Equal("Puntaje: 30", FinalManager.singleton.menuVictoria.textoPuntaje.text);
    }

    [Fact]
    public void G4_ElPuntajeSumaYMuestraSuEtiqueta()
    {
        Frames.Run(0.02f);
        // Added after the first frame to the inactive prefab, so only the clone below wakes and
        // registers.
        UI.objetoPuntaje.AddComponent<Registro>();
        juego.AumentarPuntaje(10);
        juego.AumentarPuntaje(15);
        Assert.Equal("Puntaje : 25", UI.textoPuntaje.text);
        UI.InstanciarPuntaje(new Vector3(1, 2, 0), 15);
        GameObject t_etiqueta = Assert.Single(Registro.clones);
        Assert.Equal("+15", t_etiqueta.GetComponent<ObjetoPuntaje>().texto.text);
        Assert.Same(UI.canvas.transform, t_etiqueta.transform.parent);
        // 1080 pixels show 10 units around the camera at (0, 0, -10).
        Assert.Equal(960 + 108, t_etiqueta.transform.position.x, 3);
        // The point (1, 2, 0) is offset (1, 2, 10) from the camera; at 108 pixels a unit from the
        // centre (960, 540) that gives 1068 and 756, and z keeps the distance 10.
        Assert.Equal(540 + 216, t_etiqueta.transform.position.y, 3);
        Assert.Equal(10, t_etiqueta.transform.position.z, 3);
    }

    [Fact]
    public void G5_ElHambreSubeCadaDosSegundosHastaMorirDeHambre()
    {
        Frames.Run(2.1f);
        Assert.Equal("Hambre = 10%", UI.textoHambre.text);
        // Set directly; the next rise of 5, within 2 s, brings hunger to 100 and loses the level.
        juego.hambreActual = 95;
        Frames.Run(2);
        Assert.Equal("Hambre = 100%", UI.textoHambre.text);
        Assert.Contains("Play musicaPerdiste", salida.ToString());
        Assert.True(FinalManager.singleton.menuMuerteDeHambre.activeSelf);
        Assert.Equal(GameController.EstadoGameplay.Finalizado, juego.estadoGameplay);
        juego.hambreActual = 50;
        juego.furiaActual = 90;
        Frames.Run(4);
        Assert.Equal(50, juego.hambreActual);
        // Passive fury stops too, so the lost level doesn't turn into a win.
        Assert.Equal(GameController.EstadoGameplay.Finalizado, juego.estadoGameplay);
    }

    [Fact]
    public void G5_SinHambrePasivaMientrasEstaEnojado()
    {
        Frames.Run(0.02f);
        juego.AumentarFuria(100);
        Frames.Run(3);
        // Without the angry state, 3 s would bring at least one rise of 5 (G5 sees 10 by 2.1 s);
        // here hunger ends at 5.
        Assert.Equal(5, juego.hambreActual);
    }

    [Fact]
    public void G6_ComerBajaElHambreSinPasarDeCeroYReiniciaElCiclo()
    {
        Frames.Run(4.1f);
        juego.DisminuirHambre(10);
        // 15 less 10, shown at once, then the restarted cycle's first rise.
        Assert.Equal(0.05, UI.fillBarraHambre.fillAmount, 3);
        Assert.Equal("Hambre = 10%", UI.textoHambre.text);
        // The old timer would have risen at 6 s; the new one rises 2 s after eating.
        Frames.Run(1.9f);
        Assert.Equal(10, juego.hambreActual);
        Frames.Run(0.2f);
        Assert.Equal(15, juego.hambreActual);
        juego.DisminuirHambre(1000);
        // 1000 takes hunger down to 0, not below, and the restarted cycle's immediate first rise
        // makes it 5.
        Assert.Equal(5, juego.hambreActual);
    }

    [Fact]
    public void G7_LosRatonesAparecenDelLadoOpuestoHastaElMaximo()
    {
        // No fury, so the level doesn't end (and stop the spawns) within the test.
        juego.aumentoFuriaPasivaPorSeg = 0;
        Frames.Run(0.02f);
        RatonSpawnController t_ratones = RatonSpawnController.singleton;
        t_ratones.prefabRaton.AddComponent<Registro>();
        // Fifteen seconds at one spawn every 3 s is enough to reach the cap of 3, all on the right
        // while the cat is at x = -2.
        Frames.Run(15);
        Assert.Equal(3, Registro.clones.Count);
        Assert.All(Registro.clones, t_raton => Assert.Equal(8, t_raton.transform.position.x));
        juego.gatito.position = new Vector3(2, 0, 0);
        // Frees one slot; with the cat now right of centre the next mouse, within 3.1 s, comes
        // from the left.
        t_ratones.RatonMuerto();
        Frames.Run(3.1f);
        Assert.Equal(4, Registro.clones.Count);
        Assert.Equal(-8, Registro.clones[3].transform.position.x);
        Assert.Equal(3, t_ratones.cantidadRatones);
    }

    [Fact]
    public void G7_NoApareceElRatonQueEsperabaAlFinalizar()
    {
        Frames.Run(1);
        // The level ends at 1 s with no mouse yet; the one whose spawn was pending never appears
        // in the following 5 s.
        juego.estadoGameplay = GameController.EstadoGameplay.Finalizado;
        Frames.Run(5);
        Assert.Equal(0, RatonSpawnController.singleton.cantidadRatones);
    }

    [Fact]
    public void G8_LaMusicaSuenaDesdeSuInicioYSeDetiene()
    {
        Frames.Run(0.02f);
        MusicaController.singleton.ReproducirMusica(MusicaController.Temas.MusicaFinalNivel);
        MusicaController.singleton.DetenerMusica();
        // Playing a new track stops the current one first, and DetenerMusica then stops the new
        // one.
        Assert.EndsWith("Stop musicaTranquila\nMusicaController: Play musicaFinalNivel\nMusicaController: Stop musicaFinalNivel\n", salida.ToString());
    }

    [Fact]
    public void G9_LosEfectosDeSonidoSuenanSobreLoQueSuena()
    {
        Frames.Run(0.02f);
        EfectosDeSonidoController.singleton.ReproducirEfecto(EfectosDeSonidoController.EfectosDeSonido.Aranazo);
        EfectosDeSonidoController.singleton.ReproducirEfecto(EfectosDeSonidoController.EfectosDeSonido.MuertePersona);
        // The .* covers the next line's object-name prefix; the death sound is either of its two
        // clips.
        Assert.Matches("PlayOneShot aranazo\n.*PlayOneShot muertePersona[12]\n$", salida.ToString());
    }

    [Fact]
    public void G10_LosEfectosVisualesAparecenConLaRotacionDelPrefabYSeVan()
    {
        Frames.Run(0.02f);
        EfectosEspecialesController t_efectos = EfectosEspecialesController.singleton;
        t_efectos.ataqueGatito.AddComponent<Registro>();
        t_efectos.ataqueGatito.transform.rotation = Quaternion.Euler(0, 0, 45);
        t_efectos.ReproducirEfecto(EfectosEspecialesController.EfectosEsoeciales.AtaqueGatito, new Vector3(3, 1, 0));
        GameObject t_efecto = Assert.Single(Registro.clones);
        Assert.Equal(3, t_efecto.transform.position.x);
        // The clone takes the prefab's rotation, set here to 45 degrees about z, and is gone 2 s
        // later after its one-second run.
        Assert.Equal(t_efectos.ataqueGatito.transform.rotation, t_efecto.transform.rotation);
        Frames.Run(2);
        Assert.True(t_efecto == null);
    }

    [Fact]
    public void G11_ElMenuDeVictoriaMuestraKillsYPuntaje()
    {
        Frames.Run(0.02f);
        MenuVictoria t_menu = FinalManager.singleton.menuVictoria;
        t_menu.ActualizarKills(1, 2, 3);
        juego.AumentarPuntaje(40);
        t_menu.ActualizarPuntaje();
        Assert.Equal(new[] { "X 1", "X 2", "X 3", "Puntaje: 40" },
            new[] { t_menu.textoAbuelo.text, t_menu.textoNino.text, t_menu.textoRaton.text, t_menu.textoPuntaje.text });
    }

    [Fact]
    public void G12_LaProfundidadCopiaYEnZ()
    {
        GameObject t_objeto = new GameObject("ObjetoFX");
        t_objeto.transform.position = new Vector3(1, 2, 0);
        t_objeto.AddComponent<ObjetoFXController>();
        Frames.Run(0.02f);
        // Built by hand rather than through Escena, the script alone copies y = 2 into z within
        // one frame.
        Assert.Equal(2, t_objeto.transform.position.z);
    }
}
