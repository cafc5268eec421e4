// Types of the C++ runtime's start-up code that the managed code names.

namespace CrtImplementationDetails
{
	internal struct Progress
	{
		internal enum State
		{
			NotStarted
		}
	}

	internal struct LanguageSupport
	{
	}

	internal class ThisModule
	{
	}
}
