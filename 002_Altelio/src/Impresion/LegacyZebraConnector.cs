/*
 * Opens a Bluetooth connection to a Zebra printer for the SDK's connector interface. The MAC
 * address is kept from construction, and each Open call builds and connects a new insecure RFCOMM
 * socket wrapped as a ZebraBluetoothSocket.
 */
using Android.Bluetooth;
using Com.Zebra.Sdk.Comm.Internal;
using Java.Util;
using System;

namespace Altelio.Impresion
{
   class LegacyZebraConnector : Java.Lang.Object, IZebraConnector
   {
      string _macAdress;

      public LegacyZebraConnector(string macAdress)
      {
         _macAdress = macAdress;
      }

      /// <summary>
      /// Crea una conexion a la impresora a partir de la dirección mac de
      /// la impresora.
      /// </summary>
      /// <returns></returns>
      public IZebraSocket Open()
      {
         // Declared outside the try, so on failure the method returns null if the socket was never
         // built, or the unconnected socket if Connect threw; the error itself only reaches the
         // console.
         ZebraBluetoothSocket serverSocket = null;
         try
         {
            UUID m_myUUID = UUID.FromString("00001101-0000-1000-8000-00805F9B34FB");
            serverSocket = new ZebraBluetoothSocket(BluetoothAdapter.DefaultAdapter.GetRemoteDevice(_macAdress).CreateInsecureRfcommSocketToServiceRecord(m_myUUID));
            serverSocket.Connect();
         }
         catch (Exception)
         {
            Console.Write("Error creando la conexion legacy a la impresora");
         }

         return serverSocket;
      }

      public new void Dispose()
      {
      }

      public new IntPtr Handle { get { return base.Handle; } }
   }
}
