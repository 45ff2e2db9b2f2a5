/*
 * Two unrelated helpers live here. An instance check confirms that an email string holds exactly
 * one at sign. A static table lookup turns a control-board signal code into an integer level. They
 * share no state, and GetPower can be called without creating an instance.
 */
using System;
namespace _1W485
{
    public class EvleNoHelp
    {
        /// <summary>
        /// email验证
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool validAtSym(string email)
        {
            // The result is true only when '@' occurs exactly once, because the first and last
            // index then coincide: "a@b" gives true, "a@@b" gives false and "ab" gives false.
            // Nothing else about the address is checked, so "@" alone passes, and a null email
            // throws on Contains.
            if ((email.Contains("@")) && (email.IndexOf('@') == email.LastIndexOf('@')))
            {
                return true;

            }
            else return false;
        }

        /// <summary>
        /// 探头控制板编码
        /// </summary>
        /// <param name="Signal"></param>
        /// <returns></returns>

        public  static int GetPower(int Signal)
        {
            int s = 0;
            // This is a fixed lookup from codes 226 to 248 onto levels; for example, 236 gives 4
            // and 230 gives -1. Codes 241 and 245 both yield 17. Any code outside the table falls
            // to the default of 20, the same value 248 gives, so the result alone does not
            // distinguish an unknown code from 248.
            switch (Signal)
            {
                case 230:
                    s = -1;
                    break;
                case 231:
                    s = 7;
                    break;
                case 232:
                    s = 8;
                    break;
                case 233:
                    s = 9;
                    break;
                case 234:
                    s = 10;
                    break;
                case 235:
                    s = 11;
                    break;
                case 226:
                    s = 0;
                    break;
                case 227:
                    s = 1;
                    break;
                case 228:
                    s = 2;
                    break;
                case 229:
                    s = 3;
                    break;
                case 236:
                    s = 4;
                    break;
                case 237:
                    s = 5;
                    break;
                case 238:
                    s = 6;
                    break;
                case 239:
                    s = 12;
                    break;
                case 240:
                    s = 15;
                    break;
                case 241:
                    s = 17;
                    break;
                case 242:
                    s = 14;
                    break;
                case 243:
                    s = 13;
                    break;
                case 244:
                    s = 16;
                    break;
                case 245:
                    s = 17;
                    break;
                case 246:
                    s = 18;
                    break;
                case 247:
                    s = 19;
                    break;
                case 248:
                    s = 20;
                    break;
                default:
                    s = 20;
                    break;
            }
            return s;
        }

    }
}
