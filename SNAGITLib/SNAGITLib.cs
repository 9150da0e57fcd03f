/*
 * Declares managed COM interop views of a native type library so .NET code can call its objects.
 * The runtime supplies every member body. Interfaces with TypeLibType(4288) and no InterfaceType
 * attribute are treated as dual, so they can be called through their vtable or by DispId.
 * Interfaces marked InterfaceIsIUnknown are vtable-only. Because the runtime lays out each vtable
 * in declaration order, members must never be reordered, inserted or removed. The empty interfaces
 * and enums at the end only give the signatures above their type names.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SNAGITLib
{
	/// <summary>
	/// As a dual interface, the vtable begins after the seven IUnknown and IDispatch slots. Each
	/// property then takes one getter slot and one setter slot, in declaration order, so FileType's
	/// getter sits at zero-based slot 7 and its setter at slot 8.
	/// </summary>
	[TypeLibType(4288), Guid("6174EB97-BC8D-45FA-9C31-859D262F8505")]
	[ComImport]
	public interface IImageFile2 : IImageFile
	{
		[DispId(1)]
		snagImageFileType FileType
		{
			// The getter and setter share DispId 1. Late-bound callers tell them apart by the
			// property-get versus property-put invocation kind, not by the number.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		snagImageColorDepth ColorDepth
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		snagOuputFileNamingMethod FileNamingMethod
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		string Filename
		{
			// The native side returns a BSTR, which the runtime copies into a managed string and
			// then frees.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(5)]
		string Directory
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		string AutoFilePrefix
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(7)]
		int AutoNumPrefixDigits
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In]
			set;
		}

		[DispId(8)]
		snagImageFileSubType FileSubType
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			[param: In]
			set;
		}

		/// <summary>
		/// This method has DispId 9 and sits between the FileSubType and Quality properties. Its
		/// vtable slot depends on that position, so moving it would shift every later member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void LoadImageDefaults([In] snagImageFileType newFileType);

		[DispId(10)]
		int Quality
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			[param: In]
			set;
		}

		[DispId(11)]
		int ProgressiveOption
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
			[param: In]
			set;
		}

		/// <summary>
		/// Without PreserveSig, the native method returns an HRESULT and the bool is its retval. A
		/// failing HRESULT surfaces as a managed exception rather than as false. The parent window
		/// handle crosses the boundary as a 32-bit int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
		bool ShowFileSettingDialog([In] int lParentHandle, [In] snagImageFileType newFileType);
	}

	/// <summary>
	/// Fourteen read/write properties give 28 accessor slots after the IDispatch slots.
	/// IncludeWatermark's getter is slot 7, and UseSmoothScaling's setter is slot 34.
	/// </summary>
	[Guid("2FA21857-9949-4F17-AF50-A7E61208F46F"), ComImport, TypeLibType(4288)]
	public interface IImageWatermark2 : IImageWatermark
	{
		[DispId(1)]
		bool IncludeWatermark
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		bool UseOverlay
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		string ImageFilename
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(4)]
		int Scale
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In]
			set;
		}

		[DispId(5)]
		int OffsetHorizontal
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In]
			set;
		}

		[DispId(6)]
		int OffsetVertical
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In]
			set;
		}

		[DispId(7)]
		int TransparentColor
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In]
			set;
		}

		[DispId(8)]
		bool UseTransparentColor
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			[param: In]
			set;
		}

		[DispId(9)]
		snagPlacement Position
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
			[param: In]
			set;
		}

		[DispId(10)]
		bool UseEmboss
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
			[param: In]
			set;
		}

		[DispId(11)]
		snagCompassDirection EmbossDirection
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
			[param: In]
			set;
		}

		[DispId(12)]
		int EmbossDepth
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			[param: In]
			set;
		}

		[DispId(13)]
		bool KeepAspectRatio
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
			[param: In]
			set;
		}

		[DispId(14)]
		bool UseSmoothScaling
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// Being IUnknown-based, the interface has no IDispatch slots and no DispIds, so Output is
	/// reached only through vtable slot 3.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FOleAutomation), Guid("56DF0C46-1EF6-4762-B917-08A7DC534968")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IOutput
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Output();
	}

	/// <summary>
	/// GetOutputMenuData occupies slot 3 and SelectOutputMenuItem slot 4, both directly after the
	/// three IUnknown methods.
	/// </summary>
	[ComImport, Guid("E72AFBFF-91B9-4196-954C-33B74A2681C0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IOutputMenu
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetOutputMenuData();

		/// <summary>
		/// The managed string is marshaled in as a BSTR that the runtime allocates and releases
		/// around the call. Changes made by the callee are not copied back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectOutputMenuItem([In] [MarshalAs(UnmanagedType.BStr)] string pStrID);
	}

	/// <summary>
	/// The interface holds one IUnknown-based method at slot 3, so no late binding is possible.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("F3035435-CF4E-44B0-BBBE-1C08124334DA"), TypeLibType(TypeLibTypeFlags.FOleAutomation), ComImport]
	public interface IPackageOptionsUI
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowPackageOptionsUI();
	}

	/// <summary>
	/// Install is at slot 3 and Uninstall at slot 4. The shown code places no call-order rule
	/// between them.
	/// </summary>
	[Guid("4A15001E-32F3-43E3-BDC3-AC8914EF0203"), TypeLibType(TypeLibTypeFlags.FOleAutomation), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPackageSetup
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Install();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Uninstall();
	}

	[Guid("8653A0A3-D903-41E3-B9B3-0062161BF344"), ComImport, TypeLibType(4288)]
	public interface IPrinterOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		bool ShowSelectionDialog([In] int lParentHandle);

		/// <summary>
		/// The three strings go in as separate BSTRs in the order printer, driver, port. GetData
		/// returns them in that same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void SetData([MarshalAs(UnmanagedType.BStr)] string PrinterName, [MarshalAs(UnmanagedType.BStr)] string DriverName, [MarshalAs(UnmanagedType.BStr)] string Port);

		/// <summary>
		/// Each out parameter receives a BSTR allocated by the callee. The runtime converts it to a
		/// managed string and frees the native copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void GetData([MarshalAs(UnmanagedType.BStr)] out string PrinterName, [MarshalAs(UnmanagedType.BStr)] out string DriverName, [MarshalAs(UnmanagedType.BStr)] out string Port);
	}

	[Guid("8C29CC06-2AAA-4272-9DEB-D5FAA499A896"), ComImport, TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISnagItImageDocumentOffice
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CopyOfficeDataToClipboard();

		/// <summary>
		/// In COM interop, a bool marshals by default as a VARIANT_BOOL. Because it is ref, the
		/// caller's value is sent in and the callee's value is copied back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void HasOfficeHotspots(ref bool pbHasHotspots);
	}

	[Guid("395CD013-A3A2-426F-B851-96A842802C2B"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface ISnagItImageDocumentSave
	{
		/// <summary>
		/// The filename is marshaled in both directions, so after the call the caller's variable
		/// holds whatever string the callee left there. The enum crosses as its integer value. The
		/// options object is passed as an interface pointer, and a null reference becomes a null
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToFile([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pStrFilename, [In] snagImageFileType FileType, [In] [MarshalAs(UnmanagedType.Interface)] ISnagItImageFileTypeOptions pFileType);
	}

	[ComImport, Guid("B4BE378E-D079-496B-8502-447A17677F10"), TypeLibType(4288)]
	public interface ITWAINOptions
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		bool ShowSelectionDialog([In] int lParentHandle);
	}

	/// <summary>
	/// The interface is dual with a single method, Capture, at DispId 1 and vtable slot 7.
	/// </summary>
	[Guid("335B9CFC-E3F0-4785-9B25-2A60C51D0A03"), TypeLibType(4288), ComImport]
	public interface ITextCapture
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		void Capture();
	}

	/// <summary>
	/// DispIds here run 1, 2, 3, 5, 6 with 4 absent. Vtable slots still follow declaration order,
	/// so TextDelimiter's accessors come directly after CollapseBlankColunms'.
	/// </summary>
	[Guid("65F0CB1F-D05D-4D1F-AF8C-B694D8839B6C"), ComImport, TypeLibType(4288)]
	public interface ITextLayout2 : ITextLayout
	{
		[DispId(1)]
		snagTextLayout Layout
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In]
			set;
		}

		[DispId(2)]
		bool RemoveBlankLines
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}

		[DispId(3)]
		bool CollapseBlankColunms
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[param: In]
			set;
		}

		/// <summary>
		/// Late-bound callers must use DispId 5 for this property. Early-bound callers rely only on
		/// its position.
		/// </summary>
		[DispId(5)]
		string TextDelimiter
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		bool UseWordWrap
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// These base interfaces are neither ComImport nor given members, so they add nothing to the
	/// derived interfaces' native layout.
	/// </summary>
	public interface IImageFile
	{
	}

	public interface IImageWatermark
	{
	}

	public interface ITextLayout
	{
	}

	public interface ISnagItImageFileTypeOptions
	{
	}

	/// <summary>
	/// The enums have no named members and an int underlying type. Native values pass through
	/// unchanged as numbers, and callers must cast integers to supply them.
	/// </summary>
	public enum snagImageFileType
	{
	}

	public enum snagImageColorDepth
	{
	}

	public enum snagOuputFileNamingMethod
	{
	}

	public enum snagImageFileSubType
	{
	}

	public enum snagPlacement
	{
	}

	public enum snagCompassDirection
	{
	}

	public enum snagTextLayout
	{
	}
}
