/*
 * Spawns mouse prefabs on a timed loop while keeping the live count under maxRatones. The count
 * rises in SpawnRaton and falls only through RatonMuerto, reached through the static singleton set
 * in Awake. The loop stops once gameplay reaches Finalizado.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RatonSpawnController : MonoBehaviour
{
    public static RatonSpawnController singleton;

    public GameObject prefabRaton;
    public float tiempoEntreSpawns;
    public Transform[] puntosDerecha;
    public Transform[] puntosIzquierda;
    public int maxRatones;
    public int cantidadRatones;

    void Awake()
    {
        singleton = this;
    }

    void Start()
    {
        StartCoroutine("SpawnCycle");
    }

    IEnumerator SpawnCycle()
    {
        while(true)
        {
            if(GameController.singleton.estadoGameplay == GameController.EstadoGameplay.Finalizado)
            {
                yield break;
            }
            // While the count is at the cap, the cycle waits here until RatonMuerto frees a slot.
            yield return new WaitUntil(() => cantidadRatones < maxRatones);
            yield return new WaitForSeconds(tiempoEntreSpawns);
            // Checked again because the count and the match's state can change during the delay.
            if(cantidadRatones < maxRatones && GameController.singleton.estadoGameplay != GameController.EstadoGameplay.Finalizado)
            {
                SpawnRaton();
            }
        }
        
    }

    void SpawnRaton()
    {
        Vector3 posicionSpawn = Vector3.zero;
        // The spawn side depends on the cat's x position: at x = -2 a point from puntosDerecha is
        // used, and at x = 0 or above one from puntosIzquierda.
        if(GameController.singleton.gatito.position.x < 0)
        {
            int i = Random.Range(0, puntosDerecha.Length);
            posicionSpawn = puntosDerecha[i].position;
        }
        else
        {
            int i = Random.Range(0, puntosIzquierda.Length);
            posicionSpawn = puntosIzquierda[i].position;
        }
        Instantiate(prefabRaton, posicionSpawn, Quaternion.identity);
        // Counted here, so each spawned mouse must call RatonMuerto once on death.
        cantidadRatones++;
    }

    public void RatonMuerto()
    {
        cantidadRatones--;
    }
}
