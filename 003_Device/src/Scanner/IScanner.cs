/*
 * Defines what every scanner wrapper offers: a read event carrying the barcode text and type, an
 * enabled flag, and Enable and Disable switches.
 */
using System;

namespace Device.Scanner
{
    public delegate void ReadScannerDelegate(string barcode, string barcodeType);

    internal interface IScanner : IDisposable
    {
        #region Events

        event ReadScannerDelegate GoodReadEvent;
        #endregion

        #region Properties

        bool IsEnabled { get; }
        #endregion

        void Enable();
        void Disable();        
    }
}
