namespace App.Storage {
    /// <summary>
    /// A command handler that CommandRegistry runs with the caller's parameter.
    /// </summary>
    internal interface IPayloadSink {
        void Execute(object parameter);
    }
}
