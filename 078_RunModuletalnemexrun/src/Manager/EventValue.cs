/*
 * Keeps one stored integer per device name in the StrelecDevices table and mirrors it in memory.
 * The constructor makes sure a row exists, seeded with the default. Open loads the stored number,
 * the Value setter writes through to the row, and Reset writes the default back. Database errors
 * from Open and the setter are reported through the Error event instead of being thrown.
 */
using System;
using System.Linq;

using Microsoft.EntityFrameworkCore;

using dralaria.driver.strelec.module;
using dralaria.driver.strelec.module.models;

namespace RunModule.talnemex_run.Manager
{
    internal class EventValue
    {
        internal event EventHandler<ErrorEventArgs> Error;

        private readonly IDbContextFactory<StrelecContext> _strelecContext;
        private readonly int _defaultValue;

        private readonly string _deviceName;
        private int _value;

        public EventValue(IDbContextFactory<StrelecContext> strelecContext, string deviceName, int defaultValue)
        {
            // Unlike the other members, this lookup and insert have no try/catch, so a database
            // failure here reaches the caller.
            var ctx = strelecContext.CreateDbContext();

            var cache = ctx.StrelecDevices.FirstOrDefault(x => x.DeviceName == deviceName);

            if (cache == null)
            {
                cache = new StrelecCache
                {
                    DeviceName = deviceName,
                    EventID = defaultValue
                };

                ctx.StrelecDevices.Add(cache);
                ctx.SaveChanges();
            }

            _deviceName = deviceName;
            _defaultValue = defaultValue;
            // Until Open runs, _value holds the default even when the stored row has another
            // number.
            _value = _defaultValue;

            _strelecContext = strelecContext;
        }

        public void Open()
        {
            try
            {
                var cache = _strelecContext.CreateDbContext().StrelecDevices.FirstOrDefault(x => x.DeviceName == _deviceName);

                if (cache != null)
                {
                    _value = cache.EventID;
                }
            }
            catch (Exception ex)
            {
                onError(ex);
            }
        }

        public void Close()
        {
        }

        /// <summary>
        /// Errors here are swallowed without raising Error. After deletion the Value setter finds
        /// no row and changes nothing.
        /// </summary>
        public void Delete()
        {
            try
            {
                var ctx = _strelecContext.CreateDbContext();

                var cache = ctx.StrelecDevices.FirstOrDefault(x => x.DeviceName == _deviceName);

                if (cache != null)
                {
                    ctx.StrelecDevices.Remove(cache);
                    ctx.SaveChanges();
                }
            }
            catch { }
        }

        public void Reset()
        {
            Value = _defaultValue;
        }

        internal int Value
        {
            get
            {
                return _value;
            }
            set
            {
                try
                {
                    var ctx = _strelecContext.CreateDbContext();

                    var cache = ctx.StrelecDevices.FirstOrDefault(x => x.DeviceName == _deviceName);

                    // The in-memory value is updated only when the row exists, so the getter
                    // reflects the last write that found a row.
                    if (cache != null)
                    {
                        _value = value;
                        cache.EventID = value;

                        ctx.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    onError(ex);
                }
            }
        }

        internal bool IsDefault
        {
            get
            {
                return _value.Equals(_defaultValue);
            }
        }

        private void onError(Exception ex)
        {
            // Copying the delegate to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            EventHandler<ErrorEventArgs> handler = Error;

            if (handler != null)
            {
                handler(this, new ErrorEventArgs(ex));
            }
        }
    }
}
