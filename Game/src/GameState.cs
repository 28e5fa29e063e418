/*
 * Holds the string names of the game's states, from Init through Battle and BattleTest.
 */
using UnityEngine;

public static class GameState
{
    public const string Init = "Init";
    public const string Login = "Login";
    public const string Main = "Main";
    public const string Adventure = "Adventure";
    public const string Battle = "Battle";
    public const string BattleTest = "BattleTest";
}
