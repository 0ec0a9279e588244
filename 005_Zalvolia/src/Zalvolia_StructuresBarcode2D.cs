/*
 * Byte-only option groups nested inside BARCODE2D and, for the subset it names, BARCODESYM, one
 * native byte per field in declared order. A group's size equals its field count and its offset in
 * the parent is the sum of the groups before it, so growing one group moves every later one. In
 * BARCODE2D, bcCode93 sits at 19 + 3 + 10 = 32; one extra byte in CODE39S moves it to 33.
 */
using System.Runtime.InteropServices; 

namespace Zalvolia
{
	#region READERPARAM
	//BARCODE2D
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE128S  
	{
		public byte EnaCode128;		 		
		public byte EnaEAN128;		   		
		public byte EnaISBT128;   
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE39S  
	{
		public byte EnaCode39;		 		
		public byte EnaTriopticCode39;		
		public byte ConvertCode39To32;		
		public byte Code32Prefix;			
		public byte SetLenType;	 			
		/// <summary>
		/// Lengths are single bytes, so only 0 to 255 can be expressed.
		/// </summary>
		public byte MinLen;					
		public byte MaxLen;					
		public byte VerifyCheck;			
		public byte SendChecksum;			
		public byte FullASCII;	
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE93S 
	{
		public byte EnaCode93;		
		public byte SetLenType;	 		
		public byte MinLen;				
		public byte MaxLen;		   		
	}
	/// <summary>
	/// Used only by BARCODE2D; BARCODESYM has no CODE11S field.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODE11S 
	{
		public byte EnaCode11;  		
		public byte SetLenType;   		
		public byte MinLen;				
		public byte MaxLen;		 		
		public byte VerifyCheck;		
		public byte SendChecksum;   
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct INTER25S  
	{
		public byte EnaITF25;				
		public byte SetLenType;	 			
		public byte MinLen;					
		public byte MaxLen;					
		public byte VerifyCheck;			
		public byte SendChecksum;			
		public byte ConvertITF25ToEAN13;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct INDUST25S  
	{
	   public byte EnaDTF25;   
	   public byte SetLenType; 
	   public byte MinLen;	   
	   public byte MaxLen;			
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct CODABARS 
	{
		public byte EnaCodabar;			
		public byte SetLenType;			
		public byte MinLen;				
		public byte MaxLen;				
		public byte CLSIEdit;			
		public byte NOTISEdit;    
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]	
	public struct MSIS 
	{
		public byte EnaMSI;				
		public byte SetLenType;			
		public byte MinLen;				
		public byte MaxLen;				
		public byte CheckDigit;			
		public byte SendChecksum;		
		public byte ChecksumAlgorithm;
	}
	/// <summary>
	/// Eight bytes, BARCODE2D only; the two checksum flags sit at offsets 3 and 7 rather than side
	/// by side, so keep their positions when editing.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct POSTALCODE
	{
		public byte EnaUSPost;			
		public byte EnaUSPlanet;		
		public byte EnaUKPost;			
		public byte SendChecksumUK;		
		public byte EnaJPPost;			
		public byte EnaAUPost;			
		public byte EnaDUPost;			
		public byte SendChecksumUS;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]				  
	public struct RSS14S     
	{
	   public byte EnaRSS;		    
	   public byte EnaRSSLim;  		
	   public byte EnaRSSExp;  		
	   public byte ConvertRSSToEAN;
	}
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct COMPOSITE  
	{
		public byte EnaCompCCC;			
		public byte EnaCompCCAB;		
		public byte EnaCompTLC39;		
		public byte UPCCompMode; 		
		public byte EnaCompEmu;
	}
	/// <summary>
	/// Six enable flags, BARCODE2D only, at offset 83 there, right after COMPOSITE.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]		  
	public struct SYMBOLOGIES  
	{
	   public byte EnaPDF417;
	   public byte EnaMicPDF417;
	   public byte EnaCode128Emu;
	   public byte EnaDataMatrix;
	   public byte EnaMaxiCode;
	   public byte EnaQRCode;
	}
	/// <summary>
	/// Last group in BARCODE2D, at offset 89; gsDecodeTimeout follows directly at 92.
	/// </summary>
	[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi)]		  
	public struct MACROPDF  
	{
		public byte DecodeMode;			 
		public byte SendHeader;			
		public byte EscCharacters;
	}
	#endregion
}
