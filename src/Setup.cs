/*
 * Installs the game by launching a bundled Python interpreter on the builder script and reporting
 * its output. Run checks the mode, the ISO and the destination, then locates the payload folder
 * through FindPayload. It assembles a quoted command line and streams each stdout and stderr line
 * both to a temp log file and to an optional progress callback. The log is truncated at the start
 * of each valid Run, so it holds only the latest attempt. Run returns 0 on success, 2 for an
 * unknown mode, 1 for setup failures, or the script's own nonzero exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace DotmSetup {
    internal static class Setup {
        public static string LogPath{get{return Path.Combine(Path.GetTempPath(),"DotmSetup.log");}}
        /// <summary>
        /// Logging failures are swallowed so a locked or unwritable temp file never stops setup,
        /// and UTF8Encoding(false) writes no byte-order mark.
        /// </summary>
        public static void ResetLog(){try{File.WriteAllText(LogPath,"",new UTF8Encoding(false));}catch(IOException){}catch(UnauthorizedAccessException){}}
        // The stdout and stderr handlers log from two threads, so appends take turns.
        private static readonly object logLock=new object();
        public static void Log(string line){lock(logLock){try{File.AppendAllText(LogPath,line+Environment.NewLine,new UTF8Encoding(false));}catch(IOException){}catch(UnauthorizedAccessException){}}}
        /// <summary>
        /// Tries the exe folder, then its parent, then the current directory. It returns the first
        /// full path that holds the port exe, the builder script, the interpreter and at least one
        /// of the two manifests, or null.
        /// </summary>
        public static string FindPayload(){
            string[] candidates={Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"payload"),Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"..","payload"),Path.Combine(Environment.CurrentDirectory,"payload")};
            foreach(var candidate in candidates){
                string root=Path.GetFullPath(candidate);
                bool port=File.Exists(Path.Combine(root,"port","transformers_dotm.exe"));
                bool tools=File.Exists(Path.Combine(root,"tools","builder","build_game.py"));
                bool python=File.Exists(Path.Combine(root,"python","python.exe"));
                bool data=File.Exists(Path.Combine(root,"ruplan","manifest.json"))||File.Exists(Path.Combine(root,"pack","manifest.json"));
                if(port&&tools&&python&&data)return root;
            }
            return null;
        }
        public static int Run(string iso,string destination,string mode,Action<string> progress){return Run(iso,destination,mode,progress,null);}
        /// <summary>
        /// started receives the process right after Start and before output reading begins, so the
        /// caller can keep a handle to it.
        /// </summary>
        public static int Run(string iso,string destination,string mode,Action<string> progress,Action<Process> started){
            // This check runs before the log is reset, so an invalid mode leaves the previous log
            // untouched.
            if(mode!="ru"&&mode!="original")return 2;
            ResetLog();
            Log("DOTM setup");
            Log("mode: "+mode);
            Log("iso: "+Path.GetFullPath(iso));
            Log("destination: "+Path.GetFullPath(destination));
            if(!File.Exists(iso))return Fail("ISO not found: "+iso,progress);
            string output=Path.GetFullPath(destination);
            // A missing destination passes, and only an existing folder with any file or subfolder
            // is refused.
            if(Directory.Exists(output)&&Directory.GetFileSystemEntries(output).Length>0)return Fail("Destination folder is not empty: "+output,progress);
            string payload=FindPayload();
            if(payload==null)return Fail("payload folder not found next to the setup",progress);
            string python=Path.Combine(payload,"python","python.exe");
            string builder=Path.Combine(payload,"tools","builder","build_game.py");
            string ruData=Path.Combine(payload,"ruplan");
            string pack=Path.Combine(payload,"pack");
            string port=Path.Combine(payload,"port");
            string language=(mode=="original")?"1":"12";
            var arguments=new List<string>();
            arguments.Add(Quote(builder));arguments.Add("install");
            arguments.Add("--iso");arguments.Add(Quote(iso));
            arguments.Add("--out");arguments.Add(Quote(output));
            arguments.Add("--mode");arguments.Add(mode);
            // ruplan is chosen whenever its manifest exists, even if a pack manifest is present
            // too.
            if(File.Exists(Path.Combine(ruData,"manifest.json"))){arguments.Add("--ruplan");arguments.Add(Quote(ruData));}
            else {arguments.Add("--pack");arguments.Add(Quote(pack));}
            arguments.Add("--port-dir");arguments.Add(Quote(port));arguments.Add("--no-runtime");
            arguments.Add("--language");arguments.Add(language);
            var info=new ProcessStartInfo{FileName=python,Arguments=string.Join(" ",arguments.ToArray()),WorkingDirectory=payload,UseShellExecute=false,RedirectStandardOutput=true,RedirectStandardError=true,CreateNoWindow=true,StandardOutputEncoding=Encoding.UTF8,StandardErrorEncoding=Encoding.UTF8};
            // Clearing these keeps a user-wide Python setup from redirecting the bundled
            // interpreter, and the UTF-8 settings match the UTF-8 decoding of the redirected
            // streams.
            info.EnvironmentVariables.Remove("PYTHONHOME");info.EnvironmentVariables.Remove("PYTHONPATH");
            info.EnvironmentVariables["PYTHONUTF8"]="1";info.EnvironmentVariables["PYTHONIOENCODING"]="utf-8";
            info.EnvironmentVariables["PYTHONUNBUFFERED"]="1";info.EnvironmentVariables["PYTHONDONTWRITEBYTECODE"]="1";
            Log("> "+info.FileName+" "+info.Arguments);
            try{
                using(var process=new Process{StartInfo=info}){
                    // These handlers run on worker threads, so progress is invoked off the calling
                    // thread, and a null Data value marks the end of a stream.
                    process.OutputDataReceived+=delegate(object sender,DataReceivedEventArgs e){if(e.Data!=null){Log(e.Data);if(progress!=null)progress(e.Data);}};
                    process.ErrorDataReceived+=delegate(object sender,DataReceivedEventArgs e){if(e.Data!=null){Log(e.Data);if(progress!=null)progress(e.Data);}};
                    process.Start();
                    if(started!=null)started(process);
                    process.BeginOutputReadLine();process.BeginErrorReadLine();
                    // The parameterless WaitForExit also waits for the redirected streams to
                    // drain, so every line is logged before the exit code is checked.
                    process.WaitForExit();
                    if(process.ExitCode!=0){Log("RESULT: FAIL");return process.ExitCode;}
                }
            } catch(Exception ex){
                return Fail(ex.Message,progress);
            }
            Log("RESULT: OK");
            if(progress!=null)progress("RESULT: OK");
            return 0;
        }
        private static int Fail(string message,Action<string> progress){Log("error: "+message);Log("RESULT: FAIL");if(progress!=null)progress("error: "+message);return 1;}
        private static string Quote(string value){
            // Follows the Windows argv quoting rules, where backslashes are doubled only before a
            // quote or the closing quote. For example, C:\a b\ becomes "C:\a b\\", and an empty
            // string becomes "".
            if(value.Length>0&&value.IndexOfAny(new char[]{' ','\t','"'})<0)return value;
            var b=new StringBuilder("\""); int slashes=0;
            foreach(char c in value){
                if(c=='\\'){slashes++;continue;}
                if(c=='"'){b.Append('\\',slashes*2+1);b.Append('"');slashes=0;continue;}
                b.Append('\\',slashes);slashes=0;b.Append(c);
            }
            b.Append('\\',slashes*2);b.Append('"');return b.ToString();
        }
    }
}
