/*
 * Holds shared PropertyChangedEventArgs instances, each built once at type initialization from its
 * own field name. A raiser passes the matching field instead of allocating new args on every
 * change. The args carry only a read-only name, so one instance can be reused by any object and
 * any number of raises.
 */
using System.ComponentModel;

namespace ElreBex
{
    /// <summary>
    /// Cached change arguments, one per property name, so raising a change allocates nothing.
    /// </summary>
    public static class PropertyChangeArgs
    {
        /// <summary>
        /// nameof makes each PropertyName the field's own name. Renaming a field therefore changes
        /// the name raised, and a binding only refreshes when that name matches its bound property
        /// exactly.
        /// </summary>
        public static readonly PropertyChangedEventArgs CanRun = new(nameof(CanRun));
        public static readonly PropertyChangedEventArgs Launcher_IsRun = new(nameof(Launcher_IsRun));
        public static readonly PropertyChangedEventArgs 시작예약 = new(nameof(시작예약));
        public static readonly PropertyChangedEventArgs 종료예약 = new(nameof(종료예약));
        public static readonly PropertyChangedEventArgs 시작시간 = new(nameof(시작시간));
        public static readonly PropertyChangedEventArgs 자동재시작시간 = new(nameof(자동재시작시간));
        public static readonly PropertyChangedEventArgs 재시작잔여시간 = new(nameof(재시작잔여시간));
        /// <summary>
        /// Names are matched as written, underscores and case included, so each field must be
        /// spelled the same as the property it announces.
        /// </summary>
        public static readonly PropertyChangedEventArgs TargetSetCollection = new(nameof(TargetSetCollection));
        public static readonly PropertyChangedEventArgs 종료시간 = new(nameof(종료시간));
        public static readonly PropertyChangedEventArgs 자동종료시간 = new(nameof(자동종료시간));
        public static readonly PropertyChangedEventArgs 종료잔여시간 = new(nameof(종료잔여시간));
        public static readonly PropertyChangedEventArgs Timer = new(nameof(Timer));
        public static readonly PropertyChangedEventArgs TimerText = new(nameof(TimerText));
        public static readonly PropertyChangedEventArgs Mode = new(nameof(Mode));
        public static readonly PropertyChangedEventArgs Schedule = new(nameof(Schedule));
    }
}
