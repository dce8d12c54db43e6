/*
 * Builds feedback requests and handles the server's reply. CreateRequest puts the text, language
 * code and source id into a Feedback request. Execute sends the error to the fail callback, or on
 * success passes on the time until which feedback is blocked.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using Feedback = ElroRia.Hellraiser.Net.Generated.Account.Feedback;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ProtoBuf;

namespace ElroRia.Hellraiser.FeedbackBox.Commands
{
  class FeedbackServerCommand : ProtoNetCommand<Feedback.Response>
  {
    [Inject]
    public AccountCallbacks AccountCallbacks { get; set; }

    public override void Execute()
    {
      if( Msg.error != ErrorCodes.OK )
      {
        AccountCallbacks.OnFeedbackFailSent.Dispatch( Msg.error );
        return;
      }
      // The success callback receives only feedbackBlockedUntil, not the text or id that was sent.
      AccountCallbacks.OnFeedbackSuccessSent.Dispatch( Msg.feedbackBlockedUntil );
    }

    public static ISendProtoNetMessageVO CreateRequest( string textData, string sourceLanguageCode, int sourceId )
    {
      Feedback.Request request = new Feedback.Request();
      request.text = textData;
      request.language = sourceLanguageCode;
      request.sourceId = sourceId;
      return new SendProtoNetMessageVO( ElroRia.Hellraiser.Net.Generated.Commands.Feedback, request, null );
    }
  }
}
