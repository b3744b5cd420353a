/*
 * Keeps four display settings in app.cfg under the application base directory, one value per line
 * in a fixed order: an int, a float, then two ints. The constructor writes defaults if the file is
 * absent and then parses it, and Save writes the fields back in the same order.
 */
using System;
using System.IO;

namespace JalviRix
{
    public class CPDTSysConfig
    {
        public int lang;
        public float waveMultipleUnit;
        public int waveMoveLRStep;
        public int waveMoveUDStep;
        private string configFilePath = AppDomain.CurrentDomain.BaseDirectory + "app.cfg";
        public CPDTSysConfig()
        {
            // The defaults 0, 1.0, 10 and 10 follow the read order below, so a newly created file
            // parses back to those values.
            if (!File.Exists(configFilePath))
            {
                
                FileStream stm = File.Open(configFilePath, FileMode.Create);
                StreamWriter sw = new StreamWriter(stm);
                sw.WriteLine(0);
                sw.WriteLine(1.0f);
                sw.WriteLine(10);
                sw.WriteLine(10);
                sw.Close();
                stm.Close();
            }
            StreamReader sr = new StreamReader(configFilePath);
            try
            {
                // A missing or non-numeric line makes Parse throw, and the exception is rethrown
                // after finally has closed the reader.
                lang = Int32.Parse(sr.ReadLine());
                waveMultipleUnit = float.Parse(sr.ReadLine());
                waveMoveLRStep = Int32.Parse(sr.ReadLine());
                waveMoveUDStep = Int32.Parse(sr.ReadLine());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sr.Close();
            }
        }
        public void Save()
        {
            StreamWriter sw = new StreamWriter(configFilePath);
            sw.WriteLine(lang);
            sw.WriteLine(waveMultipleUnit);
            sw.WriteLine(waveMoveLRStep);
            sw.WriteLine(waveMoveUDStep);
            sw.Close();
        }
    }
}
