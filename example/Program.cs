/*
 * The project's start. It plays the host's part on the stand-in in stubs/: one DatiDiGioco asset,
 * each screen built when its scene loads, frames run and each screen's button clicked, printing
 * the active scene and what the screen shows, from the main menu until level 1 is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

var dati = ScriptableObject.CreateInstance<DatiDiGioco>();
var pulsanti = new Dictionary<string, string>
{
    [DatiDiGioco.SCENE_MENU] = "Nuova partita",
    [DatiDiGioco.SCENE_PROLOGO] = "Inizia l'Avventura",
    [DatiDiGioco.SCENE_INTRO_1] = "Entra nell'Oasi",
};

SceneManager.sceneLoaded += scena =>
{
    var schermo = new GameObject(scena.name);
    switch (scena.name)
    {
        case DatiDiGioco.SCENE_MENU: schermo.AddComponent<MenuPrincipale>().dati = dati; break;
        case DatiDiGioco.SCENE_PROLOGO: schermo.AddComponent<PrologoScript>().dati = dati; break;
        case DatiDiGioco.SCENE_INTRO_1: schermo.AddComponent<Intro1Script>().dati = dati; break;
    }
};

SceneManager.LoadScene(DatiDiGioco.SCENE_MENU);
for (int frame = 0; frame < 100 && SceneManager.GetActiveScene().name != DatiDiGioco.SCENE_LEVEL_1; frame++)
{
    Host.Frame(0.5f);
    string scena = SceneManager.GetActiveScene().name;
    if (pulsanti.TryGetValue(scena, out string pulsante) && Host.Click(pulsante))
        Console.WriteLine($"{scena}: {string.Join(" | ", GUI.drawn.Select(d => d.text))}");
}
Console.WriteLine(SceneManager.GetActiveScene().name);
