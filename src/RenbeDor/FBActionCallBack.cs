namespace RenbeDor
{
    /// <summary>
    /// What a Facebook action hands back to its caller.
    /// </summary>
    public class FBActionCallBack
    {
        public bool isSuccess;
        public string message;
    }
}
