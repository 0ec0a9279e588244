// Stand-in for the PC side of 005's "Host" link (no PC program of this protocol version is in the
// project), written from the terminal's code (Transmisja.GetFileFromPC, Common.SendToPC).
// It listens on 127.0.0.1:PORT for one terminal connection:
//   PeerPC send PORT FILE     sends the 256-byte space-padded "PC_SENDING_DATA" block, then FILE,
//                             and closes (the terminal downloads FILE);
//   PeerPC receive PORT FILE  sends "PC_WAIT_FOR_DATA" and stores what arrives in FILE until the
//                             terminal closes (the terminal uploads).
// The block goes out in two parts, as TCP may deliver it; a terminal silent for 10 s is dropped.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class PeerPC
{
    static int Main(string[] args)
    {
        if (args.Length != 3 || (args[0] != "send" && args[0] != "receive"))
        {
            Console.Error.WriteLine("PeerPC send|receive PORT FILE");
            return 2;
        }
        TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[1]));
        listener.Start();
        Console.WriteLine("listening");
        using (TcpClient terminal = listener.AcceptTcpClient())
        using (NetworkStream stream = terminal.GetStream())
        {
            terminal.ReceiveTimeout = 10000;
            byte[] blok = Encoding.ASCII.GetBytes((args[0] == "send" ? "PC_SENDING_DATA" : "PC_WAIT_FOR_DATA").PadRight(256, ' '));
            stream.Write(blok, 0, 100);
            stream.Flush();
            System.Threading.Thread.Sleep(300);
            stream.Write(blok, 100, blok.Length - 100);
            if (args[0] == "send")
            {
                using (FileStream plik = File.OpenRead(args[2]))
                    plik.CopyTo(stream);
            }
            else
            {
                using (FileStream plik = File.Create(args[2]))
                    stream.CopyTo(plik);
            }
        }
        listener.Stop();
        Console.WriteLine("done");
        return 0;
    }
}
