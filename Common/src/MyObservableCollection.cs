/*
 * Wraps ObservableCollection so that reads and writes run on the WPF dispatcher thread when an
 * Application exists and the caller is on another thread, and run directly otherwise. Each
 * operation checks Application.Current and UtilsType.IsUIThread, then either calls the base member
 * or passes it to a synchronous Dispatcher.Invoke at Send priority, so the caller waits for the
 * result. Instances come from the static CreateObservableCollection factories, which build the
 * collection on the UI thread in the same way. The protected constructor registers a lock for WPF
 * collection synchronization.
 */
namespace Common
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Data;
    using System.Threading;


    // usage: MyObservableCollection<MyClass> myColl = MyObservableCollection<MyClass>.CreateObservableCollection();
    /// <summary>
    /// Create a collection that auto-notifies the bound UI objects.
    /// The collection has thread protection built in.
    /// Any call to the collection is atomic and will operate on the WPF Application dispatcher.
    /// To bind this collection to a TreeView object insert this code in xaml:
    ///     <TreeView.ItemTemplate>
    ///         <HierarchicalDataTemplate DataType="{x:Type local:TreeNodeDataType}" ItemsSource="{Binding Children}">
    ///             <TextBlock Text="{Binding Tag}" />
    ///         </HierarchicalDataTemplate>
    ///     </TreeView.ItemTemplate>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MyObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// A lock object for each instance, handed to BindingOperations so WPF bindings can
        /// synchronize with changes.
        /// </summary>
        private object _syncLock = new object();

        /// <summary>
        /// I use the static CreateObservableCollection method instead of the Constructors.
        /// That way I can set or not set the Sync Lock.
        /// This code allows the observable collection to work in and out of the WPF environment.
        /// </summary>
        protected MyObservableCollection()
        {
            // To avoid an exception of the "collection was modified" error, when we do our 'Clear-and-foreach-AddRange'.
            // This task had to be moved to the constructor because we could not SetSyncLock after many elements were already added.
            BindingOperations.EnableCollectionSynchronization(this, _syncLock);
        }

        /// <summary>
        /// A null items array gives an empty collection; each item goes through the
        /// dispatcher-aware Add.
        /// </summary>
        private MyObservableCollection(T[] items)
            : this()
        {
            if (items == null)
            {
                return;
            }
            foreach (T t in items)
            {
                this.Add(t);
            }
        }

        private MyObservableCollection(ICollection<T> items) : this()
        {
            if (items == null)
            {
                return;
            }

            foreach (T t in items)
            {
                this.Add(t);
            }
        }

        /// <summary>
        /// With no Application, as in a console or test run, or when called on the UI thread, the
        /// collection is built directly; otherwise it is created on the dispatcher thread. Invoke
        /// blocks until the lambda has assigned coll, so the returned value is set.
        /// </summary>
        public static MyObservableCollection<T> CreateObservableCollection()
        {
            MyObservableCollection<T> coll = null;

            if (Application.Current == null || UtilsType.IsUIThread())
            {
                coll = new MyObservableCollection<T>();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    coll = new MyObservableCollection<T>();
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
            return coll;
        }

        public static MyObservableCollection<T> CreateObservableCollection(T[] items)
        {
            MyObservableCollection<T> coll = null;

            if (Application.Current == null || UtilsType.IsUIThread())
            {
                coll = new MyObservableCollection<T>(items);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    coll = new MyObservableCollection<T>(items);
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
            return coll;
        }

        public static MyObservableCollection<T> CreateObservableCollection(ICollection<T> items)
        {
            MyObservableCollection<T> coll = null;

            if (Application.Current == null || UtilsType.IsUIThread())
            {
                coll = new MyObservableCollection<T>(items);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    coll = new MyObservableCollection<T>(items);
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
            return coll;
        }

        /// <summary>
        /// Hides the base Clear rather than overriding it, so calls made through an
        /// ObservableCollection or Collection reference skip the dispatcher routing.
        /// </summary>
        public new void Clear() 
        {
            if (Application.Current == null || UtilsType.IsUIThread())
            {
                base.Clear();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    base.Clear();
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Hides the base Add in the same way, so only calls typed as MyObservableCollection are
        /// routed to the dispatcher.
        /// </summary>
        public new void Add(T item)
        {
            if (Application.Current == null || UtilsType.IsUIThread())
            {
                base.Add(item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                    base.Add(item), System.Windows.Threading.DispatcherPriority.Send);
            }
        }

        public new void Remove(T item)
        {
            if (Application.Current == null || UtilsType.IsUIThread())
            {
                base.Remove(item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                    { base.Remove(item); }, System.Windows.Threading.DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException, and when the call is sent to
        /// the dispatcher, Invoke passes the exception on to the caller.
        /// </summary>
        public void Insert(int index, T item)
        {
            if (Application.Current == null || UtilsType.IsUIThread())
            {
                base.Insert(index, item);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                    base.Insert(index, item), System.Windows.Threading.DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Reads copy the element out of the dispatcher lambda; writes use SetItem, which raises a
        /// Replace notification.
        /// </summary>
        public new T this[int index]
        {
            get
            {
                T retValue = default(T);
                if (Application.Current == null || UtilsType.IsUIThread())
                {
                     retValue = base[index];
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                        { retValue = base[index]; }, System.Windows.Threading.DispatcherPriority.Send);
                }
                return retValue;
            }
            set
            {
                if (Application.Current == null || UtilsType.IsUIThread())
                {
                    base.SetItem(index, value);
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => base.SetItem(index, value),
                        System.Windows.Threading.DispatcherPriority.Send);
                }
            }
        }

        /// <summary>
        /// Copies the items into a new array in order; when sent to the dispatcher, the copy runs
        /// as one operation, so no dispatched add happens in the middle of it.
        /// </summary>
        public T[] ToArray()
        {
            T[] arrayObj;
            if (Items == null)
            {
                return null;
            }
            arrayObj = null;
            if (Application.Current == null || UtilsType.IsUIThread())
            {
                arrayObj = new T[Items.Count];
                int i = 0;
                foreach (T t in Items)
                    arrayObj[i++] = t;
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    arrayObj = new T[Items.Count];
                    int i = 0;
                    foreach (T t in Items)
                        arrayObj[i++] = t;
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
            return arrayObj;
        }

        /// <summary>
        /// Adds each item through the base collection, so a CollectionChanged notification is raised
        /// for every added item.
        /// </summary>
        public void AddRange(Collection<T> collection)
        {
            // Null or empty input returns at once, without a dispatcher call.
            if (collection == null || collection.Count == 0)
            {
                return;
            }

            if (Application.Current == null || UtilsType.IsUIThread())
            {
                    // All items are added in one pass through base.Add; for example, three items
                    // raise three Add notifications.
                    foreach (T t in collection)
                        base.Add(t);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    foreach (T t in collection)
                        base.Add(t);
                }, System.Windows.Threading.DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Unlike the other members, this enumerates Items on the calling thread, without sending
        /// the work to the dispatcher.
        /// </summary>
        public List<T> AsList()
        {
            List<T> retList = new List<T>();
            foreach (T item in this.Items)
            {
                retList.Add(item);
            }
            return retList;
        }
    }
}
