/*
 * Writes a fresh settings.ini under the common application data folder. It holds five flags,
 * SaveLog, Pdata, Adata, Rdata and Udata, all set to false. Each flag is encrypted separately by
 * Crypt.Encrypt and written on its own line in that order.
 */
using System;
using System.IO;

namespace SmartRezultate.common
{
    public static class SaveFirstIniFile
    {
        /// <summary>
        /// Function to write a .ini file.
        /// </summary>
        public static void SaveFile()
        {
            string targetDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/SmartRezultate";
            string setFilePath = targetDirectoryPath + "/settings.ini";



            string SaveLog = "SaveLog=false";
            string PDATA = "Pdata=false";
            string ADATA = "Adata=false";
            string RDATA = "Rdata=false";
            string UDATA = "Udata=false";


            string crSaveLog = Crypt.Encrypt(SaveLog);
            string crPDATA = Crypt.Encrypt(PDATA);
            string crADATA = Crypt.Encrypt(ADATA);
            string crRDATA = Crypt.Encrypt(RDATA);
            string crUDATA = Crypt.Encrypt(UDATA);




            // CreateText replaces any existing settings file. It throws DirectoryNotFoundException
            // if the SmartRezultate folder does not exist yet.
            using (StreamWriter OutputFile = File.CreateText(setFilePath))
            {
                OutputFile.WriteLine(crSaveLog);
                OutputFile.WriteLine(crPDATA);
                OutputFile.WriteLine(crADATA);
                OutputFile.WriteLine(crRDATA);
                OutputFile.WriteLine(crUDATA);

            }


        }
    }
}
