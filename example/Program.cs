/*
 * Runs the level built by Escena for up to two minutes of game time, one second (50 frames of 0.02
 * s) per loop, and prints one HUD line after each.
 */
using UnityEngine;

/// <summary>
/// Builds the level and runs it unattended, printing the HUD once a game second until a menu opens.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameController t_juego = Escena.Construir();

        for (int t_segundo = 1; t_segundo <= 120; t_segundo++)
        {
            Frames.Run(1);
            GameUIController t_ui = t_juego.gameUIController;
            System.Console.WriteLine("[{0,3} s] {1} | {2} | {3} | {4} | Ratones: {5}", t_segundo, t_ui.textoFuria.text, t_ui.textoHambre.text,
                t_ui.textoPuntaje.text, t_ui.textoFeedBack.text, RatonSpawnController.singleton.cantidadRatones);
            // Checked after printing, so the second in which a menu opens still gets its line; the
            // final report below reads the same two flags.
            if (FinalManager.singleton.menuVictoria.gameObject.activeSelf || FinalManager.singleton.menuMuerteDeHambre.activeSelf) break;
        }

        if (FinalManager.singleton.menuVictoria.gameObject.activeSelf)
            System.Console.WriteLine("Menu abierto: victoria, " + FinalManager.singleton.menuVictoria.textoPuntaje.text);
        else if (FinalManager.singleton.menuMuerteDeHambre.activeSelf)
            System.Console.WriteLine("Menu abierto: muerte de hambre");
        else
            System.Console.WriteLine("Ningun menu abierto");
    }
}
