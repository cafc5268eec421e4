// Native ATL types that the managed code reaches through pointers.

namespace ATL
{
	internal struct dp
	{
	}

	internal struct CComBSTR
	{
	}

	internal struct CComVariant
	{
	}

	internal struct CFileTimeSpan
	{
	}
}
