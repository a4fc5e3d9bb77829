/*
 * Callbacks for when a list item is expanded and for when no item is expanded.
 */
namespace Altelio
{
    public interface IOnItemExpandedListener
    {
        void OnItemExpandend();
        void OnNoItemExpanded();
    }
}
