namespace SupermodelPlugin.SupermodelCreator
{
    using System;

    /// <summary>A failure to build the solution whose message is shown to the user as it is.</summary>
    public class CreatorException : Exception
    {
        public CreatorException(string message)
            : base(message)
        {
        }
    }
}
