namespace Altelio
{
    /// <summary>
    /// Marks the screens reached from the service's tab bar.
    /// </summary>
    public interface ITabMenuFragment
    {
    }
}
