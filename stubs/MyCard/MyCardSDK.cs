// Stand-in for the MyCard payment SDK (the Android plugin that src/TMyCardSDK.cs opens through the
// activity's "OpenMyCard"): no MyCard service is here, so every payment ends unpaid.
using UnityEngine;

namespace MyCard
{
    public static class MyCardSDK
    {
        // Answers as the plugin does, by sending "PayCompleted" with the result's JSON to the named object.
        public static void OpenMyCard(bool sandBoxMode, string authCode, string gameObjectName)
        {
            GameObject aTarget = GameObject.Find(gameObjectName);
            if (aTarget != null)
            {
                aTarget.SendMessage("PayCompleted",
                    "{\"ReturnCode\":\"0\",\"ReturnMsg\":\"No MyCard payment service is here; nothing was paid.\",\"PayResult\":\"0\"}");
            }
        }
    }
}
