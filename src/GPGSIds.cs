/// <summary>
/// Holds compile-time string constants, fourteen for achievements and one for a leaderboard, so
/// callers refer to each identifier through a named field instead of repeating the literal.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Being const, each value is copied into any assembly that uses it at compile time, so
    /// changing one requires rebuilding those callers.
    /// </summary>
    public const string achievement_seor_dragn_de_hielo = "ACHIEVEMENT_ID_PLACEHOLDER_01";
    public const string achievement__fuerza_y_fuego = "ACHIEVEMENT_ID_PLACEHOLDER_02";
    public const string achievement_cazador_de_la_llama = "ACHIEVEMENT_ID_PLACEHOLDER_03";
    public const string achievement_guardin_alado = "ACHIEVEMENT_ID_PLACEHOLDER_04";
    /// <summary>
    /// The only leaderboard identifier sits among the achievement fields, so declaration order does
    /// not group entries by kind.
    /// </summary>
    public const string leaderboard_leyenda_de_guardianes = "LEADERBOARD_ID_PLACEHOLDER_01";
    public const string achievement_guerrero_de_avance = "ACHIEVEMENT_ID_PLACEHOLDER_05";
    public const string achievement_vanguardia = "ACHIEVEMENT_ID_PLACEHOLDER_06";
    public const string achievement_heraldo_del_fuego = "ACHIEVEMENT_ID_PLACEHOLDER_07";
    public const string achievement_enterrador = "ACHIEVEMENT_ID_PLACEHOLDER_08";
    public const string achievement_verdugo = "ACHIEVEMENT_ID_PLACEHOLDER_09";
    public const string achievement_caballero = "ACHIEVEMENT_ID_PLACEHOLDER_10";
    public const string achievement_flame_tales = "ACHIEVEMENT_ID_PLACEHOLDER_11";
    public const string achievement_cazador_de_dragones = "ACHIEVEMENT_ID_PLACEHOLDER_12";
    public const string achievement_vigilante_del_trono = "ACHIEVEMENT_ID_PLACEHOLDER_13";
    public const string achievement_milicia = "ACHIEVEMENT_ID_PLACEHOLDER_14";
}
