namespace ElroRia.Hellraiser.Console.Commands
{
    /// <summary>
    /// The object whose [CommandHandler] methods the touch console registers; bound in the
    /// injection binder so the init and destroy commands reach the same instance.
    /// </summary>
    public interface ITouchConsoleCommandHandler
    {
    }
}
