using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Main.NormeVel
{
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "BillingMethodEnum", Namespace = "http://schemas.datacontract.org/2004/07/NormeVel")]
    public enum BillingMethodEnum : int
    {

        [EnumMember()]
        BasedOnNumberOfActiveListings = 0,

        [EnumMember()]
        BasedOnSubscriptionLevel = 1,
    }
}
