namespace VelroVio.Models
{
    /// <summary>
    /// Body of User/AddUserInformations: the car and the card given at sign-up; either may be null.
    /// </summary>
    public class UserInformation
    {
        public EP24C_Cars car { get; set; }
        public CreditCardAPI creditCard { get; set; }
    }
}
