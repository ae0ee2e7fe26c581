namespace RenbeDor
{
    public class RenbeDorSettings
    {
        /// <summary>
        /// This game's id in the SDK; RenbeDorMain.Awake copies it to RenbeDorContext.appId.
        /// </summary>
        public const int GameId = 3;
    }
}
