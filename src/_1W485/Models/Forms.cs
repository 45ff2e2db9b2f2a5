/*
 * Holds three static dictionaries that map string keys to Form instances, shared by any code in
 * the process that uses them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace _1W485.Models
{
    public  class Forms
    {
        public Forms()
        { }
         public static Dictionary<string, Form> shilist = new Dictionary<string, Form>();
         public static Dictionary<string, Form> loglist = new Dictionary<string, Form>();
         public static Dictionary<string, Form> currtlist = new Dictionary<string, Form>();
    }
}
