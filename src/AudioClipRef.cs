namespace Audio.AudioClips
{
    /// <summary>
    /// The clips AudioPlayerController plays; each clip is named after its value.
    /// </summary>
    public enum AudioClipRef
    {
        GameMusic,
        GameStart,
        TileMovement,
        LevelSuccess,
        LevelFailed,
    }
}
