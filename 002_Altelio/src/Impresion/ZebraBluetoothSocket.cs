/*
 * Adapts an Android RFCOMM Bluetooth socket to the printer SDK's IZebraSocket, passing the
 * streams, Connect and Close straight to it.
 */
using Android.Bluetooth;
using Com.Zebra.Sdk.Comm.Internal;
using System.IO;

namespace Altelio.Impresion
{
   /// <summary>
   /// The printer SDK's socket over an Android RFCOMM Bluetooth socket.
   /// </summary>
   class ZebraBluetoothSocket : Java.Lang.Object, IZebraSocket
   {
      BluetoothSocket _socket;

      public ZebraBluetoothSocket(BluetoothSocket socket)
      {
         _socket = socket;
      }

      /// <summary>
      /// The streams are read from the wrapped socket on each access.
      /// </summary>
      public Stream InputStream => _socket.InputStream;

      public Stream OutputStream => _socket.OutputStream;

      public void Connect()
      {
         _socket.Connect();
      }

      public void Close()
      {
         _socket.Close();
      }
   }
}
