using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace DRAREREX.Misc;

/// <summary>
/// Provides a methods for checking an instance of an application (mutex, semaphore).
/// </summary>
public static class SingleAppInstance
{
    private const string NO_GUID = "Assembly has no guid";
    private const string FROM_UNMANAGED = "Assembly has been loaded from an unmanaged application";

    private static string _error;


    /// <summary>
    /// true if another instance of this application exists
    /// </summary>
    public static bool AlreadyExists
    {
        get
        {
            // If no mutex could be created, every read throws, carrying the reason recorded at
            // creation.
            if (_error != null)
                throw new NotSupportedException(_error);
            // A zero timeout tests without blocking, and success leaves this process holding the
            // mutex, so a second read by the same thread also returns false.
            return !_instance.WaitOne(0, false);
        }
    }
    /// <returns><see cref="Mutex"/></returns>
    private static Mutex createMutex()
    {
        // The entry assembly is null when managed code is hosted by an unmanaged process.
        Assembly assembly = Assembly.GetEntryAssembly();
        if (null == assembly)
        {
            _error = FROM_UNMANAGED;
            return null;
        }
        GuidAttribute attribute = Attribute.GetCustomAttribute(assembly, typeof(GuidAttribute)) as GuidAttribute;
        if (null == attribute)
        {
            _error = NO_GUID;
            return null;
        }

        // The assembly's GuidAttribute value is used as the mutex name, so instances of the same
        // application share one mutex.
        return new Mutex(false, attribute.Value);
    }

    /// <summary>
    /// Created during static initialization; on failure it is null and _error records the reason.
    /// </summary>
    private static readonly Mutex _instance = createMutex();
}
