using System;

namespace Velrara.API
{
    /// <summary>
    /// Type and codes matched to Velrara Scanning, Inc.'s devices.
    /// </summary>
    [Flags]
    public enum WedgeType
    {
        /// <summary>
        /// Bit values match DecodeInputType. GetWedge and SetWedge pass them to the native side as
        /// int.
        /// </summary>
        None                        = 0x00000000,
        Barcode                     = 0x00001000,
        Msr                         = 0x00002000,
        Rfid                        = 0x00004000,
        Clipboard                   = 0x00010000,
    } //End of public enum WedgeType


    /// <summary>
    /// Error codes for decoder parameter requests.
    /// </summary>
    public enum DecodeErrorCode : uint
    {
        /// <summary>
        /// These values exceed int.MaxValue, which is why the enum is based on uint.
        /// </summary>
        ParamIndex                  = 0xA0A00400,
        ParamMin                    = 0xA0A00401,
        ParamMax                    = 0xA0A00402,
        ParamTrigBusy               = 0xA0A00403,
    } //End of public enum DecodeErrorCode : uint


    [Flags]
    public enum DecodeDeviceCap
    {
        /// <summary>
        /// DecodeHandle treats a device as matching only when all requested bits are present, so
        /// combining flags narrows the search.
        /// </summary>
        Exists                      = 0x00000001,
        Barcode                     = 0x00000002,
        Msr                         = 0x00000004,
        Rfid                        = 0x00000008,
        Spotbeam                    = 0x00000020,
    } //End of public enum DecodeDeviceCap


    /// <summary>
    /// Specifies the input type of the decoding device.
    /// </summary>
    [Flags]
    public enum DecodeInputType
    {
        /// <summary>
        /// Cast to int for SoftTrigger.
        /// </summary>
        None                        = 0x00000000,
        Barcode                     = 0x00001000,
        Msr                         = 0x00002000,
        Rfid                        = 0x00004000,
    } //End of public enum DecodeInputType


    /// <summary>
    /// Provides criteria for decode requests.
    /// </summary>
    [Flags]
    public enum DecodeRequest
    {
        /// <summary>
        /// DecodeEvent tests only this bit. When it is set, one request stays posted for many
        /// reads; when it is clear, the first event ends listening.
        /// </summary>
        PostRecurring               = 0x00000100,
    } //End of public enum DecodeRequest


    /// <summary>
    /// Provides for the type of beep that should be played for a
    /// decode good read.
    /// </summary>
    [Flags]
    public enum DecodeGoodReadBeepType : uint
    {
        /// <summary>
        /// Cast to uint and passed unchanged to DecodeGoodRead.
        /// </summary>
        LabelRead                   = 0x00000000,
        TagRead                     = 0x00000001,
        TagWrite                    = 0x00000002,
        TagWriteFailed              = 0x00000003,
    } //End of public enum DecodeGoodReadBeepType : uint


    /// <summary>
    /// Contains the constants that are used to specify the receive symbology in the held data buffer.
    /// </summary>
    public enum CodeId
    {
        /// <summary>
        /// Numbers come from the native library. Gaps such as 6 or 13 can still arrive and will
        /// hold no named member. NoData is the starting value in ReadString(int).
        /// </summary>
        NoData                      = 0,
        Code39                      = 1,
        Standard25                  = 2,
        Matrix25                    = 3,
        Interleaved25               = 4,
        Codabar                     = 5,
        Code93                      = 7,
        Code128                     = 8,
        UPCA                        = 9,
        UPCE                        = 10,
        EAN13                       = 11,
        EAN8                        = 12,
        MSI                         = 14,
        MagStripeData               = 15,
        GS1_14                      = 17,
        GS1Limited                  = 18,
        GS1Expanded                 = 19,
        Code16K                     = 20,
        Code49                      = 21,
        PDF417                      = 22,
        Datamatrix                  = 23,
        Maxicode                    = 24,
        Trioptic                    = 25,
        Pharmacode39                = 26,
        RFID                        = 27,
        MicroPDF417                 = 29,
        UCCComposite                = 30,
        QRCode                      = 31,
        AztecCode                   = 32,
        Postal                      = 34,
    }
} // End of namespace Velrara.API
