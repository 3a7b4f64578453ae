/*
 * Wraps the LxWebAccess component. Each operation creates a new instance through CreateWebAccess,
 * which retries creation, then uses the instance and disposes it. GetConfigurationDescription
 * turns the stored proxy settings into a German label.
 */
using Tallatix.Components.LxWebAccess;
using NLog;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Tallatix.InternetUpdate.BL
{
  public class WebAccess
  {
    public class Constants
    {
      public const string ProxyMode = "proxy/mode";
      public const string SystemProxy = @"proxy/useSystemProxy";
      public const int NonInteractive = 0;
      public const int Interactive = 1;
    }

    public ILxWebAccess CreateWebAccess()
    {
      ILxWebAccess rc = null;

      // Makes up to three attempts 5 s apart. Attempts 1 and 2 log the error and sleep, and a
      // third failure is rethrown, so rc is not null whenever the method returns.
      for ( int i = 0; rc == null && i < 3; i++ )
      {
        try
        {
          rc = new LxWebAccess();
        }
        catch ( Exception ex )
        {
          logger.Error( "Create of LxWebAccess failed. Nr. {0} of {1}: {2}", i + 1, 3, ex.Message );
          if ( i == 2 )
            throw;
          Thread.Sleep( 5000 );
        }
      }
      return rc;
    }

    public void ReleaseObject( IDisposable obj )
    {
      if ( obj != null )
      {
        obj.Dispose();
      }
    }

    /// <summary>
    /// Errors, including creation failures, are logged and never thrown.
    /// </summary>
    public void ForceRelease()
    {
      try
      {
        using ( var webAccess = this.CreateWebAccess() )
        {
          if ( webAccess != null )
          {
            webAccess.CheckShutdown();
          }
        }
      }
      catch ( Exception ex )
      {
        logger.Error( "Could not shutdown LxWebAccess {0}", ex.Message );
      }
    }

    public void ShowWebConfig( Form parent )
    {
      using ( var webAccess = this.CreateWebAccess() )
      {
        if ( webAccess != null )
        {
          // Reading parent.Handle creates the form's window handle if it does not exist yet.
          var handle = parent.Handle;
          webAccess.ShowConfigurationDialog( handle );
        }
      }
    }

    public string WebAccessVersion
    {
      get
      {
        using ( var webAccess = this.CreateWebAccess() )
        {
          return (string)webAccess.GetInfo( "Version" );
        }
      }
    }

    public ILxWebRequest GetRequest( IContextMode contextMode, string url )
    {
      using ( var webAccess = this.CreateWebAccess() )
      {
        // Manual mode maps to CSF_MANUAL. The session and the access object are disposed when the
        // method returns, and only the request is handed to the caller.
        var flags = contextMode.ManualMode ? CreateSessionFlags.CSF_MANUAL : CreateSessionFlags.CSF_NONE;
        using ( var session = webAccess.CreateSession( contextMode.IntHandle, flags ) )
        {
          return session.CreateWebRequest( url, "GET" );
        }
      }
    }

    public string GetConfigurationDescription()
    {
      string rc = string.Empty;
      ILxWebAccess webAccess = null;
      try
      {
        // InSendMessage is true while this thread is handling a message sent from another thread.
        // In that case the method returns an empty string without touching the component.
        if ( InSendMessage() )
        {
          return rc;
        }

        // If creation fails, the exception is swallowed and the result stays empty.
        webAccess = this.CreateWebAccess();
      }
      catch ( Exception )
      {
      }

      try
      {
        if ( webAccess != null )
        {
          var systemProxy = webAccess.GetConfigurationValue( WebAccess.Constants.SystemProxy );
          // Only the exact string "true" selects the system-proxy label.
          if ( systemProxy == "true" )
          {
            rc = "Standardeinstellungen übernehmen";
          }
          else
          {
            string proxyMode = "";
            try
            {
              proxyMode = webAccess.GetConfigurationValue( WebAccess.Constants.ProxyMode );
            }
            catch ( Exception ex )
            {
              logger.Error( "Fehler beim ermitteln der Konfiguration: " + ex.Message );
            }
            // A mode other than "0" to "3", or a failed read, leaves the result empty.
            switch ( proxyMode )
            {
              case "0":
                rc = "Kein Proxy";
                break;
              case "1":
                rc = "Automatische Proxyauswahl";
                break;
              case "2":
                rc = "Manuelle Proxyeinstellung";
                break;
              case "3":
                rc = "Proxyermittlung durch Script";
                break;
            }
          }
        }
        return rc;
      }
      finally
      {
        // Disposes only the instance created by this method.
        if ( webAccess != null )
        {
          webAccess.Dispose();
        }
      }
    }

    [DllImport( "user32.dll" )]
    private static extern bool InSendMessage();

    private static readonly Logger logger = LogManager.GetCurrentClassLogger();
  }
}
