/// <summary>
/// Keys of the hex board's saved values.
/// </summary>
public class ArenaConfig
{
    public const string STOREGE_IS_OLD_DRIVER = "arena_is_old_driver";
    public const string STOREGE_HAS_SAVE = "arena_has_save";
    public const string STOREGE_BEST = "arena_best";
    public const string STOREGE_ISFIRST_GAMEOVER = "arena_is_first_game_over";
}
