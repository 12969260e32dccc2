namespace Telepathy
{
    /// <summary>
    /// Settings of the friend codes.
    /// </summary>
    public static class Client
    {
        /// <summary>
        /// The prefix of every new friend code. It is empty, so a code is just its 10-character
        /// key, the length the add-friend form asks for.
        /// </summary>
        public const string TelepathyKey = "";
    }
}
