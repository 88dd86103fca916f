// Stand-in for the rest of the Batch SDK (Batch), whose server can't be had: the automatic offers
// waiting for this install are read from the JSON file that the setting BATCH_OFFERS names (see README.md).
namespace Batch
{
    using System.Collections.Generic;
    using System.IO;
    using LitJson;
    using UnityEngine;

    public class Config
    {
        public string IOSAPIKey;
        public string AndroidAPIKey;
    }

    public class Feature
    {
    }

    public class Resource
    {
        public int Quantity;
    }

    public class Offer
    {
        public Dictionary<string, string> AdditionalParameters;
        public List<Feature> Features;
        public List<Resource> Resources;
    }

    public class CodeErrorInfo
    {
    }

    public class UnlockModule
    {
        public event RedeemAutomaticOfferHandler RedeemAutomaticOffer;
        public event RedeemCodeSuccessHandler RedeemCodeSuccess;
        public event RedeemCodeFailedHandler RedeemCodeFailed;

        internal void Redeem(Offer offer)
        {
            RedeemAutomaticOffer?.Invoke(offer);
        }
    }

    public class BatchPlugin : MonoBehaviour
    {
        public UnlockModule Unlock = new UnlockModule();

        public void StartPlugin(Config config)
        {
            Debug.Log("Batch started with API key " + (Application.platform == RuntimePlatform.Android ? config.AndroidAPIKey : config.IOSAPIKey));
            string offers = System.Environment.GetEnvironmentVariable("BATCH_OFFERS");
            if (!string.IsNullOrEmpty(offers))
                foreach (Offer offer in JsonMapper.ToObject<List<Offer>>(File.ReadAllText(offers)))
                    Unlock.Redeem(offer);
        }
    }
}
