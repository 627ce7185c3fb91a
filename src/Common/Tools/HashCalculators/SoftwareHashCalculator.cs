using System;
using System.Security.Cryptography;
using System.Text;

namespace Common.Tools.HashCalculators
{
    /// <summary>
    /// A stable id of this machine and user: the MD5 hash of the machine and user names.
    /// </summary>
    public class SoftwareHashCalculator : IHashCalculator
    {
        public Guid GetHash()
        {
            using (var md5 = MD5.Create())
            {
                var names = Environment.MachineName + "\\" + Environment.UserName;
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(names)));
            }
        }
    }
}
