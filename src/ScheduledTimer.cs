/*
 * Links an owner object with a timestamp and a System.Timers timer.
 */
using System.Timers;

internal sealed class ScheduledTimer
{
	internal object owner;

	internal long timestamp;

	internal Timer timer;

	internal ScheduledTimer(object timerOwner)
	{
		owner = timerOwner;
	}
}
