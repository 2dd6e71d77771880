namespace BRARENEX.Worker.Databases
{
    public static class DatabasesFactory
    {
        /// <summary>
        /// Chooses the implementation from the given server type string.
        /// </summary>
        public static DatabasesBase Create(string type)
        {
            return null;
        }
    }
}
