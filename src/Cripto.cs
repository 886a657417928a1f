using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace FTP_doc
{
    /// <summary>
    /// Сертификаты оператора и электронная подпись CAdES-BES
    /// </summary>
    public static class Cripto
    {
        /// <summary>
        /// Сертификаты с закрытым ключом из личного хранилища текущего пользователя
        /// </summary>
        public static X509Certificate2[] GetAllCertificates()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return store.Certificates.Cast<X509Certificate2>().Where(c => c.HasPrivateKey).ToArray();
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Подпись CAdES-BES (CMS SignedData со временем подписи и сертификатом подписанта)
        /// </summary>
        public static Stream FileSignCadesBes(Stream data, X509Certificate2 cert, bool detached, bool silent)
        {
            var content = new MemoryStream();
            data.CopyTo(content);
            var cms = new SignedCms(new ContentInfo(content.ToArray()), detached);
            var signer = new CmsSigner(cert)
            {
                DigestAlgorithm = new Oid("2.16.840.1.101.3.4.2.1"), // SHA-256
                IncludeOption = X509IncludeOption.EndCertOnly
            };
            signer.SignedAttributes.Add(new Pkcs9SigningTime());
            // signing-certificate-v2 (RFC 5035): SEQUENCE { SEQUENCE { ESSCertIDv2 { OCTET STRING SHA-256 сертификата } } }
            using (var sha = SHA256.Create())
            {
                var value = new byte[] { 0x30, 0x26, 0x30, 0x24, 0x30, 0x22, 0x04, 0x20 }.Concat(sha.ComputeHash(cert.RawData)).ToArray();
                signer.SignedAttributes.Add(new AsnEncodedData(new Oid("1.2.840.113549.1.9.16.2.47"), value));
            }
            cms.ComputeSignature(signer, silent);
            return new MemoryStream(cms.Encode());
        }

        /// <summary>
        /// Отсоединённая подпись элемента container в Base64 записывается в элемент signaturesxml
        /// </summary>
        public static XmlDocument FileSignCadesBesX(XmlDocument doc, X509Certificate2 cert)
        {
            var signatures = doc.GetElementsByTagName("signaturesxml");
            if (signatures.Count == 0)
                return doc;
            var container = Encoding.UTF8.GetBytes(doc.GetElementsByTagName("container")[0].OuterXml);
            signatures[0].InnerText = MyStatic.GenerateStringFromStream(FileSignCadesBes(new MemoryStream(container), cert, true, false));
            return doc;
        }
    }
}
