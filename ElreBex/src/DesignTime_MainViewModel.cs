/*
 * Declares an ObservableRecipient subclass with no members beyond an empty parameterless
 * constructor.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ElreBex
{
    public class DesignTime_MainViewModel : ObservableRecipient
    {
        public DesignTime_MainViewModel()
        {
        }
    }
}
