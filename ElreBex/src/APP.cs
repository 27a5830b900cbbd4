/*
 * Keeps one nullable path and one flag as static state shared across the whole process, with no
 * checks linking them.
 */
namespace ElreBex
{
    public static class APP
    {
        static string? _WiseHome;
        public static string? WiseHome
        {
            get { return _WiseHome; }
            set { _WiseHome = value; }
        }

        /// <summary>
        /// Set independently; assigning WiseHome leaves this flag unchanged.
        /// </summary>
        static bool _IsWiseHomeSet;
        public static bool IsWiseHomeSet
        {
            get { return _IsWiseHomeSet; }
            set { _IsWiseHomeSet = value; }
        }

    }
}
