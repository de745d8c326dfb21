/*
 * Opens two CHP files with a CDF file through DalrizoConnection, reads their library names and
 * information, and prints, for each library, the value of every unique element that library holds.
 */
namespace read_chp {
    using System;
    using System.Collections;
    using com.elvanex.connection;
    using com.elvanex.model;
    class read_chp {
        static void aMain(string[] args) {
            string[] libs = {@"C:\Documents and Settings\labuser\My Documents\dalrizo2\cvs_head\dalrizo\sdk\TestDataFiles\CHP\T1_r1_v_T2_r1_stat.CHP",
@"C:\Documents and Settings\labuser\My Documents\dalrizo2\cvs_head\dalrizo\sdk\TestDataFiles\CHP\T1_r1_stat.CHP"};
            string cdf = @"c:\CDF\HG-U133A.CDF";
            DalrizoConnection abc = new DalrizoConnection(libs,cdf, null, true);
            string[] names = abc.retrieveLibraryNames();
            Library[] libInformation = (Library[])abc.getLibraryInfo(names);
            Hashtable uniqueElements = new Hashtable();
            // uniqueElements goes in empty, and its keys are then walked as the element set;
            // hashes are read by position, in the order of names.
            Hashtable[] hashes = abc.retrieve(names, uniqueElements);
            for(int i = 0; i < names.Length;i++) {
                foreach(string s in uniqueElements.Keys) {
                    // An element that one library lacks is skipped for that library.
                    if (hashes[i].ContainsKey(s))
                        Console.WriteLine(hashes[i][s]);
                }
            }
        }
    }
}
