/*
 * Checks the particle helpers and demo movers one at a time: each test builds a bare GameObject,
 * sets the script's fields before the first frame, runs Frames.Run and reads back the transform,
 * the particle state or the object itself. Expected numbers follow from 50 frames of 0.02 s per
 * game second.
 */
using System;
using UnityEngine;
using Xunit;

// The tests share the engine's scene and the scripts' static fields, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each effect script is put on a GameObject as a scene would and run by frames.
/// </summary>
public class EfectosTests
{
    [Fact]
    public void E1_SeDestruyeCuandoLasParticulasMueren()
    {
        GameObject t_efecto = new GameObject("Efecto");
        ParticleSystem t_particulas = t_efecto.AddComponent<ParticleSystem>();
        t_efecto.AddComponent<CFX_AutoDestructShuriken>();
        Frames.Run(1);
        Assert.True(t_efecto != null);
        t_particulas.Stop(true);
        // Half a second after the particles stop is enough for the script to see it and destroy
        // the object, which then compares equal to null.
        Frames.Run(0.5f);
        Assert.True(t_efecto == null);
    }

    [Fact]
    public void E1_SoloDesactivaYVuelveAMirarAlReactivarse()
    {
        GameObject t_efecto = new GameObject("Efecto");
        t_efecto.AddComponent<ParticleSystem>().Stop(true);
        t_efecto.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        Frames.Run(0.6f);
        Assert.True(t_efecto != null);
        Assert.False(t_efecto.activeSelf);
        // Reactivating runs OnEnable again, and the script deactivates the object once more since
        // the particles are still stopped.
        t_efecto.SetActive(true);
        Frames.Run(0.6f);
        Assert.False(t_efecto.activeSelf);
    }

    [Fact]
    public void E2_DetieneLasParticulasYElTranslateTrasLaDuracion()
    {
        GameObject t_efecto = new GameObject("Efecto");
        ParticleSystem t_particulas = t_efecto.AddComponent<ParticleSystem>();
        t_efecto.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1;
        CFX_Demo_Translate t_translate = t_efecto.AddComponent<CFX_Demo_Translate>();
        // Before the one-second duration everything still runs; by 1.1 s the particles are stopped
        // and the Translate mover is disabled.
        Frames.Run(0.9f);
        Assert.True(t_particulas.IsAlive(true) && t_translate.enabled);
        Frames.Run(0.2f);
        Assert.False(t_particulas.IsAlive(true) || t_translate.enabled);
    }

    [Fact]
    public void E2_UnaDuracionDeCeroNuncaDetiene()
    {
        GameObject t_efecto = new GameObject("Efecto");
        ParticleSystem t_particulas = t_efecto.AddComponent<ParticleSystem>();
        t_efecto.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 0;
        Frames.Run(5);
        Assert.True(t_particulas.IsAlive(true));
    }

    [Fact]
    public void E3_GiraLosGradosPorSegundoEnSuEspacio()
    {
        CFX_AutoRotate t_rotar = new GameObject("Rotar").AddComponent<CFX_AutoRotate>();
        t_rotar.transform.rotation = Quaternion.Euler(90, 0, 0);
        t_rotar.rotation = new Vector3(0, 90, 0);
        t_rotar.space = Space.World;
        // Fifty frames at 90 degrees a second add a 90-degree turn; the pitch leaves the right
        // axis at (1, 0, 0) and the turn about y takes it to (0, 0, -1).
        Frames.Run(1);
        // Turned about the world's up after the pitch: the object's right now points back.
        Vector3 t_derecha = t_rotar.transform.rotation * new Vector3(1, 0, 0);
        Assert.Equal(0, t_derecha.x, 3);
        Assert.Equal(-1, t_derecha.z, 3);
    }

    [Fact]
    public void E4_AngulosAlAzarEntreMinYMax()
    {
        CFX_Demo_RandomDir t_dir = new GameObject("Dir").AddComponent<CFX_Demo_RandomDir>();
        t_dir.min = new Vector3(0, 45, 0);
        t_dir.max = new Vector3(0, 90, 0);
        Frames.Run(0.02f);
        Vector3 t_frente = t_dir.transform.rotation * Vector3.forward;
        // A yaw of a degrees sends forward to (sin a, 0, cos a), so 45 to 90 degrees gives x from
        // 0.707 to 1.
        Assert.InRange(t_frente.x, 0.707f, 1.001f);
        Assert.Equal(0, t_frente.y, 3);
    }

    [Fact]
    public void E5_AvanzaPorUnaDireccionAlAzarEnmascaradaMasLaBase()
    {
        CFX_Demo_RandomDirectionTranslate t_mover = new GameObject("Mover").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        t_mover.speed = 2;
        t_mover.axis = new Vector3(1, 0, 0);
        t_mover.baseDir = new Vector3(0, 0, 1);
        // The mask keeps only the random direction's x, so z comes from the base direction alone:
        // 2 units a second for one second gives z = 2.
        Frames.Run(1);
        Vector3 t_posicion = t_mover.transform.position;
        Assert.InRange(t_posicion.x, 0.001f, 2.001f);
        Assert.Equal(0, t_posicion.y, 3);
        Assert.Equal(2, t_posicion.z, 3);
    }

    [Fact]
    public void E5_LaGravedadMueveSoloSiEstaActiva()
    {
        CFX_Demo_RandomDirectionTranslate t_con = new GameObject("Con").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        CFX_Demo_RandomDirectionTranslate t_sin = new GameObject("Sin").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        t_con.speed = t_sin.speed = 0;
        t_con.gravity = true;
        // With speed 0 only gravity moves the object: 50 frames of 0.02 s at -9.81 give -9.81 in
        // y.
        Frames.Run(1);
        Assert.Equal(-9.81, t_con.transform.position.y, 2);
        Assert.Equal(0, t_sin.transform.position.y, 3);
    }

    [Fact]
    public void E6_OrbitaAlrededorDelCentroMientrasRotatingSeaCierto()
    {
        CFX_Demo_RotateCamera t_camara = new GameObject("Camara").AddComponent<CFX_Demo_RotateCamera>();
        t_camara.transform.position = new Vector3(1, 0, -10);
        t_camara.rotationCenter = new GameObject("Centro").transform;
        t_camara.rotationCenter.position = new Vector3(1, 0, 0);
        t_camara.speed = 90;
        // Radius 10 about (1, 0, 0): a quarter turn moves the offset (0, 0, -10) to (-10, 0, 0),
        // so x = -9; the second run with rotating off leaves it there.
        Frames.Run(1);
        CFX_Demo_RotateCamera.rotating = false;
        Frames.Run(1);
        // Restored before the asserts because the flag is static and shared with any later test.
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(-9, t_camara.transform.position.x, 3);
        Assert.Equal(0, t_camara.transform.position.z, 3);
    }

    [Fact]
    public void E7_AvanzaPorSuEjeLocalConAngulosAlAzarEnmascarados()
    {
        CFX_Demo_Translate t_mover = new GameObject("Mover").AddComponent<CFX_Demo_Translate>();
        t_mover.speed = 2;
        t_mover.rotation = new Vector3(0, 1, 0);
        // The mask keeps only a random turn about y, so the 2 units go somewhere in the x-z plane.
        Frames.Run(1);
        Vector3 t_posicion = t_mover.transform.position;
        Assert.Equal(0, t_posicion.y, 3);
        Assert.Equal(2, Math.Sqrt(t_posicion.x * t_posicion.x + t_posicion.z * t_posicion.z), 3);
    }
}
