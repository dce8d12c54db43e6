using System;
using System.Collections.Generic;

using Facebook.Unity;

using UnityEngine;

namespace ElroRia.Hellraiser.Account.Models
{
    public class FacebookModel
    {
        private static readonly string FIELDS_TO_RETRIEVE = "name,verified,token_for_business";

        public event Action OnDataRetrievalSuccess = () => { };
        public event Action OnDataRetrievalFailed = () => { };
        public bool HasValidData { get; private set; }
        public string FullName { get; private set; }
        public bool IsAccountVerified { get; set; }
        public string BusinessToken { get; set; }

        public void Reset()
        {
            HasValidData = false;

            FullName = null;
            IsAccountVerified = false;
            BusinessToken = null;
        }

        public void GetDataFromFacebook()
        {
            Reset();

            FB.API("/me?fields=" + FIELDS_TO_RETRIEVE, HttpMethod.GET, ProcessData);
        }

        private void ProcessData(IGraphResult result)
        {
            if(!string.IsNullOrEmpty(result.Error))
            {
                OnDataRetrievalFailed();
                return;
            }
#if !UNITY_EDITOR
            if (!FB.IsLoggedIn)
            {
                OnDataRetrievalFailed();
                return;
            }
#endif
            if(result.Cancelled)
            {
                OnDataRetrievalFailed();
                return;
            }

            ExtractData(result.ResultDictionary);
            HasValidData = true;
            OnDataRetrievalSuccess();
        }

        private void ExtractData(IDictionary<string, object> resultData)
        {
            if(resultData.ContainsKey("name"))
            {
                FullName = (string)resultData["name"];
            }

            if(resultData.ContainsKey("verified"))
            {
                IsAccountVerified = (bool)resultData["verified"];
            }

            if(resultData.ContainsKey("token_for_business"))
            {
                BusinessToken = (string)resultData["token_for_business"];
            }
        }

        public override string ToString()
        {
            return $"FacebookModel {{HasValidData: {HasValidData}, FullName: {FullName}, IsAccountVerified: {IsAccountVerified}, BusinessToken: {BusinessToken}}}";
        }
    }
}
