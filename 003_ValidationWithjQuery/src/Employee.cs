/*
 * Entity pairing an email string with an integer identifier.
 */
using System.ComponentModel.DataAnnotations;

namespace ValidationWithjQuery
{
    public class Employee
    {
        /// <summary>
        /// Marks Id as the primary key.
        /// </summary>
        [Key]
        public int Id { get; set; }
        public string emailId { get; set; }
    }
}
