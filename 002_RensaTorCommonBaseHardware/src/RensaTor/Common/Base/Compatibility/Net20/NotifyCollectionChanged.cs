using System;

namespace RensaTor.Common.Base.Compatibility.Net20
{
    /// <summary>
    /// The kind of change a NotifyCollectionChangedEventArgs describes.
    /// </summary>
    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset,
    }

    public delegate void NotifyCollectionChangedEventHandler (object sender, NotifyCollectionChangedEventArgs e);

    /// <summary>
    /// A collection that tells its listeners of each change.
    /// </summary>
    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }
}
