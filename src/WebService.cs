/*
 * Fetches a URL with Unity's WWW inside a coroutine and passes the response text to a success
 * callback, or a network error to a failure callback. Call must be run as a coroutine.
 * processResult runs once the request is done and disposes the request in every case.
 */
using System.Collections;
using UnityEngine;
using SuccessHdlr = Api.SuccessHdlr;
using FailureHdlr = Api.FailureHdlr;

public class WebService {

  private static void processResult (WWW www, SuccessHdlr success, FailureHdlr failure)
  {
    try
    {
      // A missing failure handler is replaced with Api.nullFailure, so later calls to failure need
      // no null check.
      if (failure == null)
        failure = Api.nullFailure;

      if (www.error != null)
      {
        Log.DebugServer (www.error + www.text + " on web service call of " + www.url);
        failure (Api.networkErr);
        return;
      }

      Log.Debug (www.text);

      if (success != null)
        success (www.text);
    }
    catch (System.Exception e)
    {
      Log.DebugServer ("Web service caught exception: " + e.Message + " Stack " + e.StackTrace);
      // Exceptions thrown by the success handler also land here, so failure can be called after
      // success has partly run.
      failure (Api.networkErr);
    }
    finally
    {
      www.Dispose ();
    }

  }

    public static IEnumerator Call (string url, SuccessHdlr success, FailureHdlr failure = null)
    {
        WWW www = new WWW (url);
        // Yielding a WWW resumes the coroutine once the download finishes; a request that is
        // already done skips the wait.
        if (www.isDone == false)
            yield return www;
        processResult (www, success, failure);
    }


    public static IEnumerator ConversionRate(string fromCurrency, string toCurrency, SuccessHdlr success, FailureHdlr failure = null) 
    {
        // The currency codes are appended to the query string without encoding.
        return Call ("http://www.webservicex.net/currencyconvertor.asmx/ConversionRate?FromCurrency=" + fromCurrency + "&ToCurrency=" + toCurrency, success, failure);
    }

}
