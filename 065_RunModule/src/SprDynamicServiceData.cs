/*
 * Holds a single flag, fixed at construction, telling whether notification is needed.
 */
namespace RunModule
{
	internal class SprDynamicServiceData
	{
		internal bool NeedToNotify { get; private set; }

		internal SprDynamicServiceData(bool needToNotify)
		{
			NeedToNotify = needToNotify;
		}
	}
}
