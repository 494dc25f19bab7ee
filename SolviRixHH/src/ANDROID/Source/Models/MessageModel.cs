using CommunityToolkit.Mvvm.Messaging.Messages;

namespace SolviRix.HH.ANDROID.Source.Models;

/// <summary>
/// A popup's result sent to the screen that opened it: sourceName tells which popup ("SKUHELP",
/// "FIRMHELP", "PLATENO", "REDLIST"), value carries the choice, msgResult whether one was made.
/// </summary>
public class MessageModel
{
    public string sourceName { get; set; }
    public object value { get; set; }
    public bool msgResult { get; set; }
}

/// <summary>
/// The WeakReferenceMessenger message that carries a MessageModel.
/// </summary>
public class MessageItemModel : ValueChangedMessage<MessageModel>
{
    public MessageItemModel(MessageModel value) : base(value)
    {
    }
}
