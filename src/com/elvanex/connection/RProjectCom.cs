using System;
using System.Collections;
using StatConnLogDev;
using System.IO;
using System.Threading;
using StatConnectorCommonLib;
using STATCONNECTORSRVLib;

// Add in references
// Interop.STATCONNECTORSRVLib
// Interop.StatConnLogDev
// Interop.StatConnectorCommonLib

#if (!__MonoCS__)
namespace com.elvanex.connection
{
    public class RProjectCom
    {
        protected StatConnector x;
        protected string connectionString;
        protected string errorMessage;
        protected bool viaDisk = true;
        protected StringLogDeviceClass cdevice;
        protected bool reconnectNeeded = true;
        protected string matrixName = "A";
        protected System.Random random = new System.Random();

        public RProjectCom()
        {
            Console.WriteLine("RProject created " + this.GetHashCode());

            if (reconnectNeeded)
            {
                reconnectNeeded = reconnect();
            }
        }

        public bool isAvailable
        {
            get
            {
                bool result = reconnect();
                if (!result)
                {
                    Close();
                }
                reconnectNeeded = !result;
                return result;
            }
        }

        public string Message
        {
            get
            {
                return errorMessage;
            }
        }     

        public string MatrixAlias
        {
            get
            {
                return matrixName;
            }

            set
            {
                matrixName = value;
            }
        }

        ~RProjectCom()
        {
            Console.WriteLine("RProject destroyed " + this.GetHashCode());
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }

        protected bool reconnect()
        {
            try
            {
                Close();
                cdevice = new StatConnLogDev.StringLogDeviceClass();
                x = new StatConnectorClass();
                x.Init("R");
                x.SetCharacterOutputDevice((IStatConnectorCharacterDevice)cdevice);

                string serverDescription = x.GetServerInformation(InformationType.SCI_ServerDescription);
                connectionString = "Connected using " + serverDescription;
                return true;
            }
            catch (Exception)
            {
                errorMessage = "Unable to connect";
                return false;
            }
        }

        protected double[,] data;
        public BitArray Selected;

        protected void loadData()
        {
            if (reconnectNeeded)
            {
                reconnectNeeded = reconnect();
            }

            int length = data.GetLength(0);
            int rowLength = data.GetLength(1);

            // Create File
            string filename = ("c:/woof" + random.Next() + ".txt");
            try
            {
                if (viaDisk)
                {
                    // Write to File
                    StreamWriter writer = File.CreateText(filename);
                    for (int i = 0; i < length; i++)
                    {
                        if (((Selected==null))||(Selected[i]))
                        {
                            for (int j = 0; j < rowLength; j++)
                            {
                                if (j != 0)
                                {
                                    writer.Write("\t");
                                }

                                writer.Write(data[i, j]);
                            }
                            writer.Write("\n");
                        }
                    }

                    writer.Flush();
                    writer.Close();

                    string command = (matrixName + " <- matrix(scan(\"" + filename + "\",0), ncol=" + rowLength + ", byrow=TRUE)");                    

                    Console.WriteLine(command);
                    x.Evaluate(command);

                    // Delete File
                    File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Here" + ex);

                try
                {
                    x.Close();
                    System.GC.Collect();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }

                errorMessage = ex.Message;
                reconnectNeeded = true;
                try
                {
                    File.Delete(filename);
                }
                catch (Exception) { }
                // Try reconnect
                if (reconnect())
                {
                    reconnectNeeded = false;
                }

                throw new OutOfMemoryException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sets the data matrix in the module
        /// </summary>
        /// <param name="data">2d matrix of doubles</param>          
        public double[,] Data
        {
            get
            {
                return data;
            }

            set
            {
                data = value;
                loadData();
            }
        }

        /// <summary>
        /// Executes another command 
        /// </summary>
        public void execute(string command)
        {
            cdevice.Clear();
            try
            {
                lock (x)
                {
                    x.EvaluateNoReturn(command);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                errorMessage = x.GetErrorText();
                reconnectNeeded = true;
                // Try reconnect
                if (reconnect())
                {
                    reconnectNeeded = false;
                }
                throw new ArgumentException("Error in execution");
            }
        }

        /// <summary>
        /// Executes another command
        /// </summary>
        public object executeCommand(string command)
        {
            cdevice.Clear();
            try
            {
                lock (x)
                {
                    return x.Evaluate(command);
                }
            }
            catch (Exception ex)
            {
                Thread.Sleep(500);

                Console.WriteLine(ex);
                errorMessage = x.GetErrorText();
                reconnectNeeded = true;
                // Try reconnect
                if (reconnect())
                {
                    reconnectNeeded = false;
                }
                throw new ArgumentException("Error in execution");
            }
        }

        public void Close()
        {
            try
            {
                if (x != null)
                {
                    x.Close();
                    x = null;
                }
            }
            catch (Exception)
            {
                x = null;
            }

        }
    }
}
#endif
