/*
 * Registers a persistent handler under HKEY_CLASSES_ROOT for each listed extension, then adds
 * every command-line path to the Windows Search SystemIndex crawl scope. Any exception ends the
 * run, prints its message and sets exit code 1.
 */
using System;
using Microsoft.Search.Interop;

namespace SearchInstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            string[] exts = new string[] { ".l3dfont", ".l3dfpl", ".l3dgrp", ".l3dkbs", ".l3dlok", ".l3dobj", ".l3dstr", ".l3drail", ".l3dsky", ".l3dwth" };
            System.Console.WriteLine("Loksim Dateien wie XML-Dateien bei der Suche behandeln...");
            try
            {
                foreach (string ext in exts)
                {
                    // CreateSubKey also opens an existing key, so rerunning overwrites the default
                    // value rather than failing.
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(ext + "\\PersistentHandler");
                    key.SetValue(null, "{7E9D8D44-6926-426F-AA2B-217A819A5CCE}");
                    key.Close();
                }

                // With no arguments only the registry step runs.
                if (args.Length > 0)
                {
                    Guid guidSearchManager = new Guid("7D096C5F-AC08-4F1F-BEB7-5C22C517CE39");
                    Type typeSearchManager = Type.GetTypeFromCLSID(guidSearchManager);
                    CSearchManager sm = (CSearchManager)Activator.CreateInstance(typeSearchManager);
                    CSearchCatalogManager scm = sm.GetCatalog("SystemIndex");
                    CSearchCrawlScopeManager csm = scm.GetCrawlScopeManager();
                    foreach (string path in args)
                    {
                        System.Console.WriteLine(path + " in Suchindex aufnehmen...");
                        // Convert.ToInt32(true) is 1, making the rule an inclusion that overrides
                        // child rules.
                        csm.AddUserScopeRule(path, Convert.ToInt32(true), Convert.ToInt32(true), 0);
                    }
                    // SaveAll runs once after the loop, so it is skipped if any AddUserScopeRule
                    // call throws.
                    csm.SaveAll();
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
                Environment.ExitCode = 1;
            }
        }
    }
}
