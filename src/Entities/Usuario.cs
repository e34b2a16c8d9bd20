/*
 * Login credentials that the user repository checks with isValid.
 */
namespace Model.Entities
{
    public class Usuario
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
