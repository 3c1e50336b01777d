namespace DRAREREX.Misc
{
    /// <summary>
    /// Handler signature for events whose arguments carry a value of type T.
    /// </summary>
    public delegate void ContainingEventHandler<T>(object sender, ContainingEventArgs<T> e);
}
