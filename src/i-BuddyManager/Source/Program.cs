using System;
using System.Windows.Forms;
using com.talnelin.MotorBuddy.Model;
using System.IO;
using com.talnelin.MotorBuddy.LibHID;
using com.talnelin.MotorBuddy.Utility;


namespace com.talnelin.MotorBuddy.BuddyManager
{
   /// <summary>
   /// Main program entry for system tray i-Buddy application.
   /// </summary>
   public static class Program
   {
      /// <summary>
      /// The main entry point for the application.
      /// </summary>
      [STAThread]
      public static void Main( string[] args )
      {
         if ( !File.Exists( ConfigurationLoader.CONFIG_FILE ) )
         {
            Environment.Exit( 0 );
         }
         else
         {
            string appdata = ResourceUtility.GetBuddyProfileStorePath();
            string targetFile = appdata + "\\" + ConfigurationLoader.CONFIG_FILE;
            if ( !File.Exists( targetFile ) )
            {
               File.Copy( ConfigurationLoader.CONFIG_FILE, targetFile );
               RegistryAccess.SetStringRegistryValue( "Activate", "1" );
            }
            else
            {
               string flag = RegistryAccess.GetStringRegistryValue( "Activate", "0" );
               if ( flag.Equals( "0" ) )
               {
                  File.Copy( ConfigurationLoader.CONFIG_FILE, targetFile, true );
                  RegistryAccess.SetStringRegistryValue( "Activate", "1" );
               }
            }
         }

         try
         {
            using ( SingleProgramInstance spi = new SingleProgramInstance( "reganamyddub" ) )
            {
               if ( spi.IsSingleInstance )
               {
                  bool isFirstStart = ( args != null && args.Length > 0 ) ? !args[ 0 ].Equals( "start" ) : true;
                  Application.EnableVisualStyles();
                  Application.SetCompatibleTextRenderingDefault( false );
                  Application.Run( new FormBuddyManager( isFirstStart ) );
               }
               else
               {
                  spi.RaiseOtherProcess();
               }
            }
         }
         catch ( Exception ex )
         {
            Log( ex.ToString() );
            Environment.Exit( 1 );
         }
      }

      private static void Log( String message )
      {
         using ( StreamWriter sw = File.AppendText( ResourceUtility.GetBuddyProfileStorePath() + "\\program.log" ) )
         {
            sw.WriteLine( DateTime.Now.ToString( "dd-MM-yyyy HH:mm:ss, " ) + message );
         }
      }

   }
}
