/*
 * Managed mirrors of native settings blocks: READERPARAM nests BARCODE, BARCODESYM, BARCODE2D and
 * GSETRFID, which nest one small struct per symbology, while _SYSINFO holds device text fields.
 * Sequential layout makes field order the binary layout, so it has to match the native side
 * exactly. All fields are bytes or byte-only structs, so there is no alignment padding and each
 * size is the plain sum of its fields. Fixed-size buffers keep arrays inline, which is why those
 * structs are unsafe and are read through pointers or fixed statements.
 */
using System.Runtime.InteropServices;

namespace Zalvolia
{
    /// <summary>
    /// Normal is 0 and Strech is 1, so anything storing this as a number depends on this order.
    /// </summary>
    public enum SizeMode
    {
        Normal,
        Strech
    } 
    
    /// <summary>
    /// Size trace: 1 + BARCODE 100 + BARCODESYM 90 + BARCODE2D 120 + GSETRFID 30 + eight gs bytes +
    /// two 11-byte buffers + 2 + Reserve 28 = 401 bytes. Inserting, removing or reordering any
    /// field, here or in a nested struct, shifts every later offset.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public unsafe struct READERPARAM
    {
        public byte CtrlDCtype;
        public BARCODE bcBC;
        public BARCODESYM bcBCSym;
        public BARCODE2D bcBC2D;
        public GSETRFID GSetRFID;
        public byte gsActiveDC;
        public byte gsGoodRead;
        public byte gsWarningBeep;
        public byte gsEnaVibrator;
        public byte gsVibraDuration;
        public byte gsSendDecodeData;
        public byte gsAutoEnterWay; 
        public byte gsAutoEnterChar;

        /// <summary>
        /// Inline 11-byte buffer; indexing a fixed buffer is not bounds-checked, so the caller
        /// keeps indexes within 0 to 10.
        /// </summary>
        public fixed byte gsPrefixCode[11];

        public fixed byte gsSuffixCode[11];
        public byte gsShowCodeType;
        public byte gsShowCodeLen;

		/// <summary>
		/// Counted in the 401-byte total; shrinking it changes the size the native side receives.
		/// </summary>
		public fixed byte Reserve[28];
    }

	#region _SYSINFO
    /// <summary>
    /// SerialNum and Manufactory are byte buffers, the other four are char buffers; a managed char
    /// is two bytes, so DevCFG[16] spans 32 bytes while SerialNum[16] spans 16. Each needs its own
    /// decoding when read as text.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public unsafe struct _SYSINFO  
	{
		public fixed byte  SerialNum[16];  

		public fixed char   DevCFG[16]; 

		public fixed char   ManuDate[16];    

		public fixed char   OsVer[16];   

		public fixed char   DevDesc[20];  

		public fixed byte  Manufactory[20];  
	}
	#endregion
	
	#region READERPARAM
	//BARCODE
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public unsafe struct BARCODE 
	{
		/// <summary>
		/// The nineteen groups total 77 bytes (CODE39 5, ITPHARMA 2 and so on down to EAN128 2);
		/// with the four gs bytes and Reserve[19] the struct is 100 bytes.
		/// </summary>
		public  CODE39		bcCode39;
		public  ITPHARMA	bcItPharma;
		public  FRPHARMA	bcFrPharma;
		public  INDUST25    bcIndust25;
		public  INTER25		bcInter25;
		public  MATRIX25	bcMatrix25;
		public  CODABAR		bcCodabar;
		public  MSI			bcMSI;
		public  PLESSEY		bcPlessey;
		public  UPCE		bcUPCE;
		public  EAN8		bcEAN8;
		public  EAN13		bcEAN13;
		public  TELEPEN		bcTelepen;
		public  RSS14		bcRSS14;
		public  RSS14LIM	bcRSS14Lim;
		public  RSS14EXP	bcRSS14Exp;
		public  CODE93		bcCode93;
		public  CODE128		bcCode128;
		public  EAN128		bcEAN128;
		public byte gsScanMode;
		public byte gsTimeOut;
		public byte gsReadRedundancy;
		public byte gsNegativeBC;

		/// <summary>
		/// 19 = 100 − 77 − 4; to keep 100 bytes, a byte added above has to come out of this buffer.
		/// </summary>
		public fixed byte Reserve[19];
	}
	
	/// <summary>
	/// Its groups sum to 92 bytes; with five gs bytes and Reserve[23] the struct is 120 bytes.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public unsafe struct BARCODE2D 
	{
		public UPCEANS  bcUPCEAN;
		public CODE128S  bcCode128;
		public CODE39S  bcCode39;
		public CODE93S  bcCode93;
		public CODE11S  bcCode11;
		public INTER25S  bcInter25;
		public INDUST25S  bcIndust25;
		public CODABARS  bcCodabar;
		public MSIS  bcMSI;
		public POSTALCODE  bcPostalCode;
		public RSS14S  bcRSS14;
		public COMPOSITE  bcComposite;
		public SYMBOLOGIES  bcSymbologies;
		public MACROPDF  bcMacroPDF;
		public byte gsDecodeTimeout;
		public byte gsSameTimeout;
		public byte gsAutoexposure;
		public byte gsIllumination;
		public byte gsAimPattern;

		public fixed byte Reserve[23];
	}
	
	/// <summary>
	/// Nine groups sum to 64 bytes; with three gs bytes and Reserve[23] the struct is 90. Like
	/// BARCODE2D it starts with UPCEANS, so resizing UPCEANS resizes both.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public unsafe struct BARCODESYM 
	{
		public UPCEANS  bcUPCEAN;
		public CODE128S  bcCode128;
		public CODE39S  bcCode39;
		public CODE93S  bcCode93;
		public INTER25S  bcInter25;
		public INDUST25S  bcIndust25;
		public CODABARS  bcCodabar;
		public MSIS  bcMSI;
		public RSS14S  bcRSS14;
		public byte gsDecodeTimeout;
		public byte gsSameTimeout;
		public byte gsAimDuration;

		public fixed byte Reserve[23];
	}
	
    /// <summary>
    /// Three bytes, the 4-byte inline gsDelimChar buffer, four more bytes and Reserve[19]: 30
    /// bytes.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public unsafe struct GSETRFID 
	{
		public byte gsReadUID;
		public byte gsReadData;
		public byte gsUseDelim;
		public fixed byte gsDelimChar[4];
		public byte gsReadStart;
		public byte gsReadLen;
		public byte gsReadTimeout;
		public byte gsAddPrefixSuffix;

		public fixed byte Reserve[19];
	}
	//--ALL BarCode Symbol Por Device 
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODABAR  
	{
		/// <summary>
		/// Flags are bytes rather than bool because bool marshals as a 4-byte value by default,
		/// which would break the one-byte-per-field sums above.
		/// </summary>
		public byte	Enabled;
		public byte	SelStartStop;	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE128 
	{
		public byte	Enabled;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE39  
	{
		public byte	Enabled;								
		public byte	SendStartStop;		 
		public byte	VerifyCheck;	 
		public byte	SendChecksum;	 
		public byte	FullASCII;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE93 
	{
		public byte	Enabled;	 	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct EAN128 
	{
		public byte	Enabled;					
		public byte	SendCodeID;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct EAN13  
	{
		public byte	Enabled;			
		public byte	ISBNConversion;
		public byte	ISSNConversion;
		public byte	SendChecksum; 
		public byte	UseAddon2;
		public byte	UseAddon5;
		public byte	SendUPCAsysNumber;
		public byte	SendUPCAchecksum;
		public byte	ConvUPCAtoEAN13;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct EAN8    
	{
		public byte	Enabled;				
		public byte	SendChecksum;  
		public byte	UseAddon2;	   
		public byte	UseAddon5;	   
		public byte	ConvertToEAN13;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct FRPHARMA  
	{
		public byte	Enabled;		
		public byte	SendChecksum;	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct INDUST25
	{
		public byte	Enabled;
		public byte	SelStartStop;
		public byte	VerifyCheck;	
		public byte	SendChecksum;	
		public byte	LenFormat;		
		public byte	LenParam1;		
		public byte LenParam2;	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct INTER25 
	{
		public byte	Enabled;			
		public byte	SelStartStop;	
		public byte	VerifyCheck;	
		public byte	SendChecksum;	
		public byte	LenFormat;		
		public byte	LenParam1;		
		public byte	LenParam2;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct ITPHARMA 
	{
		public byte	Enabled;	
		public byte	SendChecksum;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct MATRIX25 
	{
		public byte	Enabled;			
		public byte	SelStartStop;	
		public byte	VerifyCheck;	
		public byte	SendChecksum;	
		public byte	LenFormat;		
		public byte	LenParam1;		
		public byte	LenParam2;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct MSI  
	{
		public byte	Enabled;			
		public byte	SelVerifyChecksum;
		public byte	SelSendCheckSum;	
		public byte	LenFormat;		
		public byte	LenParam1;		
		public byte LenParam2;	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct PLESSEY 
	{
		public byte	Enabled;			
		public byte	ConvertToUK;	
		public byte	SendChecksum;	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct RSS14 
	{
		public byte	Enabled;	
		public byte	SendChecksum;	
		public byte	SendAppID;		
		public byte	SendCodeID;		
	}	
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct RSS14EXP
	{
		public byte	Enabled;					
		public byte	SendCodeID;		
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct RSS14LIM 
	{
		public byte	Enabled;					
		public byte	SendChecksum;	
		public byte	SendAppID;		
		public byte	SendCodeID;		
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct TELEPEN
	{
		public byte	Enabled;			
		public byte	Format;			
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct UPCE 
	{
		public byte	Enabled;			
		public byte	ConvertToUPCA;	
		public byte	SendSysNumber;	
		public byte	SendChecksum; 	
		public byte	UseAddon2;	
		public byte	UseAddon5; 
	}
	/// <summary>
	/// At 19 bytes this is the largest group, and it comes first in both BARCODESYM and BARCODE2D,
	/// so their next group starts at offset 19.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct UPCEANS 
	{
		public byte	EnaUPCA;				
		public byte	EnaUPCE;				
		public byte	EnaUPCE1;				
		public byte	EnaEAN8;				
		public byte	EnaEAN13;				
		public byte	EnaBoolandEAN;			
		public byte	UseAddon;				
		public byte	AddonScanRedundancy;
		public byte	SendChecksumUPCA;		
		public byte	SendChecksumUPCE;		
		public byte	SendChecksumUPCE1;		
		public byte	PreambleUPCA;			
		public byte	PreambleUPCE;			
		public byte	PreambleUPCE1;			
		public byte	ConvertUPCEToA;			
		public byte	ConvertUPCE1ToA;		
		public byte	ConvertEAN8To13;		
		public byte	UCCCouponExtCode;		
		public byte	LinearUPCDecode;
	}
	#endregion
}
