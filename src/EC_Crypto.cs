/*
 * Runs ECDH key agreement on the NIST P-192 curve through Bouncy Castle. The constructor makes one
 * key pair per instance, and GetPublicX and GetPublicY hand out its public point as two 24-byte
 * unsigned big-endian coordinates. GenerateSecret takes the other side's coordinates and combines
 * them with the stored private key to fill MySecret and MyPassword. Call GenerateSecret before
 * reading either field. ecdh_test works alone: it builds two local key pairs and derives the
 * agreement in both directions without touching instance state.
 */
using System;

using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle;
using Org.BouncyCastle.Crypto.Agreement;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Math.EC;
using Org.BouncyCastle.Math;

namespace WL800_Loader
{
    //ECDH using Bouncy Castle
    internal class EC_Crypto
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so every GenerateSecret call on this
        /// instance uses the same private key.
        /// </summary>
        private AsymmetricCipherKeyPair MyKeypair;
        /// <summary>
        /// Stays null until GenerateSecret runs, then holds the 24-byte shared X coordinate.
        /// </summary>
        public byte[] MySecret;
        /// <summary>
        /// Stays all zeros until GenerateSecret runs, which overwrites its 16 bytes on each call.
        /// </summary>
        public byte[] MyPassword = new byte[16];

        /// <summary>
        /// A fresh SecureRandom seeds the generator, so each new instance gets a new key pair and a
        /// new public point.
        /// </summary>
        public EC_Crypto()
        {
            Org.BouncyCastle.Asn1.X9.X9ECParameters curve = NistNamedCurves.GetByName("P-192");
            Org.BouncyCastle.Crypto.Parameters.ECDomainParameters dp = new Org.BouncyCastle.Crypto.Parameters.ECDomainParameters(curve.Curve, curve.G, curve.N, curve.H, curve.GetSeed());
            Org.BouncyCastle.Crypto.IAsymmetricCipherKeyPairGenerator kpGen = GeneratorUtilities.GetKeyPairGenerator("ECDH");
            kpGen.Init(new Org.BouncyCastle.Crypto.Parameters.ECKeyGenerationParameters(dp, new Org.BouncyCastle.Security.SecureRandom()));
            MyKeypair = kpGen.GenerateKeyPair();
        }

        public byte[] GetPublicX()
        {
            // ToByteArray gives signed big-endian bytes of any length, so the coordinate is taken
            // as an unsigned number and written as exactly 24 bytes (P-192), left-padded with
            // zeros when it is short.
            return Org.BouncyCastle.Utilities.BigIntegers.AsUnsignedByteArray(24, ((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)MyKeypair.Public).Q.XCoord.ToBigInteger());
        }

        public byte[] GetPublicY()
        {
            // Same 24-byte form as GetPublicX, applied to the Y coordinate.
            return Org.BouncyCastle.Utilities.BigIntegers.AsUnsignedByteArray(24, ((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)MyKeypair.Public).Q.YCoord.ToBigInteger());
        }

        /// <summary>
        /// The coordinate arrays are read with the BigInteger(byte[]) constructor, which takes
        /// big-endian two's-complement bytes. Each value is wrapped as a field element modulo the
        /// curve prime c.Q, and the two form the point q. The point is tagged with the secp192r1
        /// identifier, which is P-192 under its SEC name.
        /// </summary>
        public void GenerateSecret(byte[] osx, byte[] osy)
        {
            Org.BouncyCastle.Asn1.X9.X9ECParameters curve = NistNamedCurves.GetByName("P-192");
            Org.BouncyCastle.Crypto.Parameters.ECDomainParameters dp = new Org.BouncyCastle.Crypto.Parameters.ECDomainParameters(curve.Curve, curve.G, curve.N, curve.H, curve.GetSeed());
            Org.BouncyCastle.Math.EC.FpCurve c = (Org.BouncyCastle.Math.EC.FpCurve)dp.Curve;
            Org.BouncyCastle.Math.EC.ECFieldElement x = new Org.BouncyCastle.Math.EC.FpFieldElement(c.Q, new Org.BouncyCastle.Math.BigInteger(osx));
            Org.BouncyCastle.Math.EC.ECFieldElement y = new Org.BouncyCastle.Math.EC.FpFieldElement(c.Q, new Org.BouncyCastle.Math.BigInteger(osy));
            Org.BouncyCastle.Math.EC.ECPoint q = new Org.BouncyCastle.Math.EC.FpPoint(curve.Curve, x, y);
            Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters d = new Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters("ECDH", q, SecObjectIdentifiers.SecP192r1);
            Org.BouncyCastle.Crypto.IBasicAgreement eAgree1 = AgreementUtilities.GetBasicAgreement("ECDH");
            // The agreement multiplies the peer point by this instance's private scalar. Both
            // sides reach the same point, so both get the same X coordinate.
            eAgree1.Init(MyKeypair.Private);
            // The shared secret is the X coordinate of the agreed point, returned as a BigInteger.
            // It gets the same 24-byte form as the public coordinates.
            MySecret = Org.BouncyCastle.Utilities.BigIntegers.AsUnsignedByteArray(24, eAgree1.CalculateAgreement(d));
            // The password is bytes 2 to 17 of the 24-byte secret: it skips 2 bytes and leaves the
            // last 6 unused.
            Array.Copy(MySecret, 2, MyPassword, 0, 16);
        }

        /// <summary>
        /// Runs the same steps as GenerateSecret, but with two key pairs made in one place. One
        /// side goes through the byte serialization and the other does not.
        /// </summary>
        public void ecdh_test()
        {
            Org.BouncyCastle.Asn1.X9.X9ECParameters curve = NistNamedCurves.GetByName("P-192");
            Org.BouncyCastle.Crypto.Parameters.ECDomainParameters dp = new Org.BouncyCastle.Crypto.Parameters.ECDomainParameters(curve.Curve, curve.G, curve.N, curve.H, curve.GetSeed());

            Org.BouncyCastle.Crypto.IAsymmetricCipherKeyPairGenerator kpGen = GeneratorUtilities.GetKeyPairGenerator("ECDH");
            kpGen.Init(new Org.BouncyCastle.Crypto.Parameters.ECKeyGenerationParameters(dp, new Org.BouncyCastle.Security.SecureRandom()));

            Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair eKeyPair1 = kpGen.GenerateKeyPair();                
            // Unlike GetPublicX, ToByteArray here gives signed bytes of varying length with no
            // padding to 24 bytes.
            byte[] e1x = ((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)eKeyPair1.Public).Q.XCoord.ToBigInteger().ToByteArray();
            byte[] e1y = ((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)eKeyPair1.Public).Q.YCoord.ToBigInteger().ToByteArray();

            Org.BouncyCastle.Crypto.AsymmetricCipherKeyPair eKeyPair2 = kpGen.GenerateKeyPair();
            byte[] e2x = ((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)eKeyPair2.Public).Q.XCoord.ToBigInteger().ToByteArray();
            byte[] e2y = ((Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters)eKeyPair2.Public).Q.YCoord.ToBigInteger().ToByteArray();

            //Deserialize E2

            Org.BouncyCastle.Math.EC.FpCurve c = (Org.BouncyCastle.Math.EC.FpCurve)dp.Curve;
            // Rebuilds the second pair's public point from its serialized bytes, as GenerateSecret
            // does with the peer coordinates.
            Org.BouncyCastle.Math.EC.ECFieldElement x1 = new Org.BouncyCastle.Math.EC.FpFieldElement(c.Q, new Org.BouncyCastle.Math.BigInteger(e2x));
            Org.BouncyCastle.Math.EC.ECFieldElement y1 = new Org.BouncyCastle.Math.EC.FpFieldElement(c.Q, new Org.BouncyCastle.Math.BigInteger(e2y));
            Org.BouncyCastle.Math.EC.ECPoint q1 = new Org.BouncyCastle.Math.EC.FpPoint(curve.Curve, x1, y1);
            Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters pubKey1 = new Org.BouncyCastle.Crypto.Parameters.ECPublicKeyParameters("ECDH", q1, SecObjectIdentifiers.SecP192r1);
            //key agreement from E1 to E2

            Org.BouncyCastle.Crypto.IBasicAgreement eAgree1 = AgreementUtilities.GetBasicAgreement("ECDH");
            eAgree1.Init(eKeyPair1.Private);
            // Pairs the first private key with the rebuilt second public point.
            byte[] b1Agreement = (eAgree1.CalculateAgreement(pubKey1)).ToByteArray();

            Org.BouncyCastle.Crypto.IBasicAgreement eAgree2 = AgreementUtilities.GetBasicAgreement("ECDH");
            eAgree2.Init(eKeyPair2.Private);
            // Pairs the second private key with the first public key directly. Both agreements are
            // the X coordinate of d1·d2·G, so the two byte arrays come out equal.
            byte[] b2Agreement = (eAgree2.CalculateAgreement(eKeyPair1.Public)).ToByteArray();
        }
    }
}
