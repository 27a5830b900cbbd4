/*
 * Keeps a launcher's state for data binding: a running flag, start and stop reservation flags with
 * their times and remaining spans, and a collection of target sets loaded from a SQLite file. Each
 * property setter does nothing when the value is unchanged, and otherwise raises PropertyChanged
 * through OnPropertyChanged. CanRun is computed from the running and reservation flags, so the
 * setters of those flags also raise CanRun. RefreshSetData reloads the sets and keeps each
 * existing set's per-row options, while ReadSetData replaces them outright.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace ElreBex
{
    public class Launcher : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        bool _Launcher_IsRun = false;
        /// <summary>
        /// False while the launcher runs; otherwise true when at least one of 시작예약 or 종료예약 is set,
        /// false when neither is.
        /// </summary>
        public bool CanRun
        {
            get
            {
                if (Launcher_IsRun) return false;
                if (시작예약)
                {
                    return true;
                }
                else
                {
                    if (종료예약) return true;
                    else return false;
                }
            }
        }
        /// <summary>
        /// CanRun depends on this flag, so a change raises CanRun as well as Launcher_IsRun.
        /// </summary>
        public bool Launcher_IsRun { get { return _Launcher_IsRun; } set { if (_Launcher_IsRun == value) { return; } _Launcher_IsRun = value; OnPropertyChanged(PropertyChangeArgs.CanRun); OnPropertyChanged(PropertyChangeArgs.Launcher_IsRun); } }
        private bool _시작예약 = false;
        public bool 시작예약
        {
            get
            {
                return _시작예약;
            }
            set
            {
                if (_시작예약 == value) { return; }
                _시작예약 = value;
                OnPropertyChanged(PropertyChangeArgs.시작예약);
                OnPropertyChanged(PropertyChangeArgs.CanRun);
            }
        }
        private bool _종료예약 = false;
        public bool 종료예약
        {
            get
            {
                return _종료예약;
            }
            set
            {
                if (_종료예약 == value) { return; }
                _종료예약 = value;
                OnPropertyChanged(PropertyChangeArgs.종료예약);
                OnPropertyChanged(PropertyChangeArgs.CanRun);
            }
        }
        /// <summary>
        /// Parsing a time-only string gives midnight on the current date, so the default depends on
        /// the day the instance is created.
        /// </summary>
        private DateTime _시작시간 = Convert.ToDateTime("00:00");
        public DateTime 시작시간
        {
            get
            {
                return _시작시간;
            }
            set
            {
                if (DateTime.Equals(_시작시간, value)) { return; }
                _시작시간 = value;
                OnPropertyChanged(PropertyChangeArgs.시작시간);
            }
        }
        private DateTime _자동재시작시간;
        public DateTime 자동재시작시간
        {
            get
            {
                return _자동재시작시간;
            }
            set
            {
                if (DateTime.Equals(_자동재시작시간, value)) { return; }
                _자동재시작시간 = value;
                OnPropertyChanged(PropertyChangeArgs.자동재시작시간);
            }
        }
        private TimeSpan _재시작잔여시간;
        public TimeSpan 재시작잔여시간
        {
            get
            {
                return _재시작잔여시간;
            }
            set
            {
                if (TimeSpan.Equals(_재시작잔여시간, value)) { return; }
                _재시작잔여시간 = value;
                OnPropertyChanged(PropertyChangeArgs.재시작잔여시간);
            }
        }

        private ObservableCollection<TargetSet> _TargetSetCollection = new ObservableCollection<TargetSet>();
        public ObservableCollection<TargetSet> TargetSetCollection
        {
            get
            {
                return _TargetSetCollection;
            }
            set
            {
                // Object.Equals on two collections compares references here, so only assigning a
                // different collection instance raises the event.
                if (Object.Equals(_TargetSetCollection, value)) { return; }
                _TargetSetCollection = value;
                OnPropertyChanged(PropertyChangeArgs.TargetSetCollection);
            }
        }

        private DateTime _종료시간 = Convert.ToDateTime("00:00");

        public DateTime 종료시간
        {
            get
            {
                return _종료시간;
            }
            set
            {
                if (DateTime.Equals(_종료시간, value)) { return; }
                _종료시간 = value;
                OnPropertyChanged(PropertyChangeArgs.종료시간);
            }
        }
        private DateTime _자동종료시간;
        public DateTime 자동종료시간
        {
            get
            {
                return _자동종료시간;
            }
            set
            {
                if (DateTime.Equals(_자동종료시간, value)) { return; }
                _자동종료시간 = value;
                OnPropertyChanged(PropertyChangeArgs.자동종료시간);
            }
        }
        private TimeSpan _종료잔여시간;
        public TimeSpan 종료잔여시간
        {
            get
            {
                return _종료잔여시간;
            }
            set
            {
                if (TimeSpan.Equals(_종료잔여시간, value)) { return; }
                _종료잔여시간 = value;
                OnPropertyChanged(PropertyChangeArgs.종료잔여시간);
            }
        }
        /// <summary>
        /// Clears before loading, so if LoadSets throws, the collection is left empty. The list is
        /// reversed, so rows appear in the opposite order to the one the query returned them.
        /// </summary>
        public void ReadSetData()
        {
            TargetSetCollection.Clear();
            List<TargetSet> targetSets = LoadSets();
            targetSets.Reverse();
            foreach (TargetSet set in targetSets)
            {
                TargetSetCollection.Add(set);
            }
        }
        /// <summary>
        /// Loads before clearing, so a failed load leaves the current collection untouched.
        /// </summary>
        public void RefreshSetData()
        {
            List<TargetSet> targetSets = LoadSets();
            targetSets.Reverse();
            // The snapshot must be taken before Clear, because afterwards the old sets are no
            // longer in the collection to match against.
            List<TargetSet> oldSetSnapshot = TargetSetCollection.ToList();
            TargetSetCollection.Clear();
            foreach (TargetSet newSet in targetSets)
            {
                // Matching is by 세트번호. If the old snapshot holds duplicates, the first one wins.
                // For example, old set 3 with 자동실행 true gives the reloaded set 3 자동실행 true.
                var existed = oldSetSnapshot.FirstOrDefault(s => s.세트번호 == newSet.세트번호);
                // A set with no match in the old snapshot gets 자동실행 and 검증모드 set to false.
                newSet.자동실행 = existed?.자동실행 ?? false;
                newSet.검증모드 = existed != null ? existed.검증모드 : false;

                TargetSetCollection.Add(newSet);
            }
        }
        private List<TargetSet> LoadSets()
        {
            List<TargetSet> returnValue = new List<TargetSet>();
            // The database file is sets.sqlite under APP.WiseHome. The using blocks dispose the
            // reader, the command and the connection even when a read throws.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + APP.WiseHome + @"\sets.sqlite"))
            {
                connection.Open();
                using (var command = new SqliteCommand("SELECT*FROM Sets", connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Columns are read by position, so the Sets table must have an integer
                            // in column 0 and text in columns 1 and 2, in that order.
                            returnValue.Add(new TargetSet()
                            {
                                세트번호 = reader.GetInt32(0),
                                세트명 = reader.GetString(1),
                                세트설명 = reader.GetString(2)
                            });
                        }
                    }
                }
            }
            return returnValue;
        }
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call can't leave a null delegate to invoke.
            PropertyChangedEventHandler? handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
