/*
 * Contract for waits and dialogs keyed by a group string; Stop takes one group, StopAll takes
 * none, and the retry and ok callbacks are DefaultHandler delegates.
 */
using CoreSystem.Basis;

namespace UserInterface.Basis
{
	public interface UIWaitingBase
	{
		void Wait(string group, float threshold, float timeout, string note, string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler);

		void Dialog(string group, string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler);

		void Waiting(string group, string message);

		void Stop(string group);

		void StopAll();
	}
}
