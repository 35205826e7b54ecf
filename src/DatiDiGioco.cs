/*
 * A ScriptableObject asset that scene scripts reference to share scene names, the player tag and
 * per-level progress. Every scene uses the same asset instance, so its fields keep their runtime
 * values from one scene load to the next. Reset restores the starting values. Scripts that load a
 * level set SCENE_ACTUAL first, so pickups in that level know which counters to use.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "NewDatiDiGioco", menuName = "ScriptableObjects/DatiDiGioco")]
public class DatiDiGioco : ScriptableObject
{
    // --- SCENE CONSTANTS ---
    public const string SCENE_MENU = "MainMenu";
    public const string SCENE_PROLOGO = "Prologo";
    public const string SCENE_INTRO_1 = "Intro1";
    public const string SCENE_LEVEL_1 = "Livello1";
    public const string SCENE_INTRO_2 = "Intro2";
    public const string SCENE_LEVEL_2 = "Livello2";
    public const string SCENE_INTRO_3 = "Intro3";
    public const string SCENE_LEVEL_3 = "Livello3";
    public const string SCENE_FINAL = "Finale";
    public const string SCENE_FINAL_STAT = "FinaleStat";
    public const string SCENE_GameOver = "GameOver";

    // --- TAGS CONSTANTS ---
    public const string TAG_PLAYER = "Player";

    // --- VARIABLES ---
    public string SCENE_ACTUAL = SCENE_LEVEL_1;
    public bool giocoFinito = false;
    
    public int vasi_level_1 = 0;
    public int vasi_level_2 = 0;
    public int vasi_level_3 = 0;

    public int monete_level_1 = 0;
    public int monete_level_2 = 0;
    public int monete_level_3 = 0;
    
    public int totVasi_level_1 = 10;
    public int totVasi_level_2 = 0;
    public int totVasi_level_3 = 0;

    /// <summary>
    /// MonetaScript adds 1 per pickup and LingottoScript adds 50 to the monete_ counters.
    /// Completion is an exact match with these totals. For example, level 2 with total 10 completes
    /// on the tenth coin.
    /// </summary>
    public int totMonete_level_1 = 0;
    public int totMonete_level_2 = 10;
    public int totMonete_level_3 = 0;

    // Aggiunto un campo tempo per tracciare la durata
    public int time_level_1 = 300;
    public int time_level_2 = 300;
    public int time_level_3 = 300;

    // Funzione di reset totale
    public void Reset()
    {
        SCENE_ACTUAL = SCENE_MENU;
        giocoFinito = false;
        
        vasi_level_1 = 0;
        vasi_level_2 = 0;
        vasi_level_3 = 0;

        monete_level_1 = 0;
        monete_level_2 = 0;
        monete_level_3 = 0;
        
        totVasi_level_1 = 10;
        totVasi_level_2 = 0;
        totVasi_level_3 = 0;

        totMonete_level_1 = 0;
        totMonete_level_2 = 10;
        totMonete_level_3 = 0;
        
        time_level_1 = 300;
        time_level_2 = 300;
        time_level_3 = 300;
        
        Debug.Log("Dati di Gioco resettati con successo!");
    }
}
