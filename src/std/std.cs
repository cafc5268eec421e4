// Native types of the C++ standard library that the managed code reaches through pointers.
using System.Runtime.InteropServices;

namespace std
{
	internal struct aa
	{
	}

	internal struct hd
	{
	}

	internal struct go
	{
	}

	internal struct gn
	{
	}

	internal struct ha
	{
	}

	internal struct gr
	{
	}

	internal struct df
	{
	}

	internal struct hj
	{
	}

	internal struct hk
	{
	}

	internal struct gu
	{
	}

	internal struct hb
	{
	}

	internal struct hg
	{
	}

	/// <summary>
	/// Declared 8 bytes so that sizeof and pointer steps over it match the native node, though it
	/// has no fields to read.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct _Fac_node
	{
	}

	/// <summary>
	/// Only a scope, so the nested type is named locale.facet.
	/// </summary>
	internal struct locale
	{
		internal struct facet
		{
		}
	}

	internal struct _Container_base_aux
	{
	}

	/// <summary>
	/// Declared 4 bytes, for the same pointer sizing.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct _Aux_cont
	{
	}

	internal struct _Iterator_base_aux
	{
	}

	internal struct logic_error
	{
	}

	internal struct runtime_error
	{
	}

	internal struct exception
	{
	}

	internal struct random_access_iterator_tag
	{
	}

	internal struct _Nonscalar_ptr_iterator_tag
	{
	}

	internal struct _Undefined_move_tag
	{
	}

	internal struct _Unchanged_checked_iterator_base_type_tag
	{
	}
}
