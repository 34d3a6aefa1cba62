using System;
using System.Runtime.InteropServices;

//ACTETHERLib.ActQJ71E71UDP
using ACTETHERLib;

namespace Test
{
    class Read
    {
        #region To acquire the information of the variable
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                System.Console.WriteLine("Usage: Read <device> [host]");

                return;
            }

            //Variable name
            string VarName = args[0];

            System.Console.WriteLine("[Program Start!!]");

            Type T;
            T = System.Type.GetTypeFromCLSID(new Guid("AFEA5515-AE9C-11D3-83AE-00A024BDBF2B")) ?? typeof(ActQJ71E71UDP);
            ACTETHERLib.ActQJ71E71UDP Ethe = (ACTETHERLib.ActQJ71E71UDP)System.Activator.CreateInstance(T);

            Ethe.ActCpuType = 213;             //CpuType  
            Ethe.ActHostAddress = args.Length > 1 ? args[1] : "192.168.200.2"; //PlcHost  
            Ethe.ActNetworkNumber = 2;       //NetWorkNumber  
            Ethe.ActStationNumber = 1;        //StationNumber  
            Ethe.ActSourceNetworkNumber = 2; //SourceNetWorkNumber  
            Ethe.ActSourceStationNumber = 2; //SourceStationNumber  
            Ethe.ActPortNumber = 5200;        //PortNumber  
            Ethe.ActTimeOut = 500;          //TimeOut

            // Open returns 0 on success; any other code ends the program before polling starts.
            if (Ethe.Open() != 0)
            {
                System.Console.WriteLine("[PLC Connect]:NG");

                return;
            }
            else
            {
                System.Console.WriteLine("[PLC Connect]:OK");
            }

            int Value = 0;
            int? LastValue = null;

            while (true)
            {
                // A failed read prints NG and keeps LastValue.
                if (Ethe.GetDevice(VarName, out Value) != 0)
                {
                    System.Console.WriteLine("[PLC GetDevice]:NG");

                    continue;
                }
                else
                {
                    // Only changed values are printed: LastValue holds the last value seen, and it starts
                    // empty, so the first reading is always printed. On a match the loop restarts
                    // at once with no delay.
                    if (LastValue == Value) continue;

                    System.Console.WriteLine(Value);
                }

                LastValue = Value;
            }
        }
        #endregion
    }
}
