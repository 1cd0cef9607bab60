using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Main.NormeVel
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "AccountStatusEnum", Namespace = "http://schemas.datacontract.org/2004/07/NormeVel")]
    public enum AccountStatusEnum : int
    {

        [EnumMember()]
        Active = 0,

        [EnumMember()]
        PaymentDue = 1,

        [EnumMember()]
        PaymentIsOverdue = 2,

        [EnumMember()]
        Disabled = 3,

        [EnumMember()]
        FakeRegistration = 4,

        [EnumMember()]
        UnsubscribedFromEmails = 5,
    }
}
