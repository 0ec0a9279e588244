/*
 * Defines the scanner contract: Initialize first, then Enable or Disable, with good reads reported
 * as barcode text and barcode type.
 */
using System;

namespace Lorrerio.DeviceInfo.Info.Scanner
{
    public delegate void ReadScannerDelegate(string barcode, string barcodeType);

    public interface IScanner : IDisposable
    {
        void Initialize();
        bool IsEnabled { get; }
        event ReadScannerDelegate GoodReadEvent;
        void Enable();
        void Disable();
    }
}
