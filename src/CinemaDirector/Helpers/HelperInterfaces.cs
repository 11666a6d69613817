/*
 * Internal interfaces for baking, and for caching revertible state under separate editor and
 * runtime revert modes.
 */
namespace CinemaDirector.Helpers
{
    interface IBakeable
    {
        void Bake();
    }

    interface IRevertable
    {
        RevertMode EditorRevertMode { get; set; }
        RevertMode RuntimeRevertMode { get; set; }
        RevertInfo[] CacheState();
    }
}
