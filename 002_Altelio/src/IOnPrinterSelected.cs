/*
 * Callback that passes the MAC address of the selected printer.
 */
using System;

namespace Altelio
{
    public interface IOnPrinterSelected
    {
        void SendSelectedMacAdress(String macAdress);
    }
}
