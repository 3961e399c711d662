// Stands in for the Android host: the Java.Lang, Java.IO and Java.Util types of Mono.Android that the app uses.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public Object()
        {
        }

        /// <summary>
        /// Both arguments are ignored, so no Java object is wrapped, unlike Mono.Android, where
        /// this constructor takes over the given JNI handle.
        /// </summary>
        protected Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
        }

        /// <summary>The Java class of this object; its Name is the .NET type's full name.</summary>
        public Class Class => Class.FromType(GetType());

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees nothing here; in Mono.Android disposing releases the object's JNI reference.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public sealed class Class : Object
    {
        private Class(Type type)
        {
            Type = type;
        }

        internal Type Type { get; }

        public string Name => Type.FullName;

        public static Class FromType(Type type) => new Class(type);
    }

    public sealed class String : Object
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value;
        }

        public override string ToString() => _value;
    }

    public class Throwable : System.Exception
    {
        public Throwable(string message) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public override string ToString() => Path;
    }
}

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        DayOfMonth = 5,
        HourOfDay = 11,
        Minute = 12
    }

    /// <summary>
    /// A lenient Gregorian calendar in local time: Month is 0-based and values past their range roll over
    /// (day 32 of January is 1 February).
    /// </summary>
    public class Calendar : Java.Lang.Object
    {
        private DateTime _time;

        private Calendar(DateTime time)
        {
            _time = time;
        }

        public static Calendar Instance => new Calendar(DateTime.Now);

        public long TimeInMillis
        {
            get => new DateTimeOffset(_time).ToUnixTimeMilliseconds();
            set => _time = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Year: return _time.Year;
                case CalendarField.Month: return _time.Month - 1;
                case CalendarField.DayOfMonth: return _time.Day;
                case CalendarField.HourOfDay: return _time.Hour;
                case CalendarField.Minute: return _time.Minute;
            }
            // Any other field throws here, while java.util.Calendar answers every field it
            // defines.
            throw new ArgumentException("field " + field);
        }

        public void Set(int year, int month, int date, int hourOfDay, int minute)
        {
            _time = new DateTime(year, 1, 1, 0, 0, _time.Second, _time.Millisecond, DateTimeKind.Local)
                .AddMonths(month).AddDays(date - 1).AddHours(hourOfDay).AddMinutes(minute);
        }
    }
}
