namespace App.Storage {
    /// <summary>
    /// A code and the parameter to run it with, as CommandRegistry.Execute reads them.
    /// </summary>
    internal interface IStatusSource {
        StatusCode Code { get; }
        object Parameter { get; }
    }
}
