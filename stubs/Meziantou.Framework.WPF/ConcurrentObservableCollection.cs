// Stand-in for the Meziantou.Framework.WPF package, which no registry here serves: a plain
// observable collection; the program changes it only on the interface thread.
using System.Collections.ObjectModel;

namespace Meziantou.Framework.WPF.Collections
{
    public class ConcurrentObservableCollection<T> : ObservableCollection<T>
    {
    }
}
