using System;

namespace BRARENEX.Common.Helpers
{
  /// <summary>
  /// Represents a resource record.
  /// </summary>
  /// <seealso href="http://www.ietf.org/rfc/rfc1035.txt">RFC1035</seealso>
  public class ResourceRecord
  {
    /// <summary>
    /// The DNS name to which the resource record pertains.
    /// </summary>
    public string NAME;

    /// <summary>
    /// Type of the record.
    /// </summary>
    /// <remarks>One of the <see cref="Type"/> values.</remarks>
    public Type Type;

    /// <summary>
    /// Class of the record.
    /// </summary>
    /// <remarks>One of the <see cref="Class"/> values.</remarks>
    public Class Class;

    /// <summary>
    /// Gets the time interval (in seconds) that the resource record may be
    /// cached before it should be discarded.
    /// </summary>
    public int TTL { get; set; }

    /// <summary>
    /// Length of the record.
    /// </summary>
    public ushort RDLENGTH;

    /// <summary>
    /// The record data.
    /// </summary>
    public Record RECORD;

    /// <summary>
    /// Any time lived by this record in ms.
    /// </summary>
    public int TimeLived;

    /// <summary>
    /// Creates a new instance of the ResourceRecord with the specified values.
    /// </summary>
    public ResourceRecord(RecordReader rr)
    {
      // Fields are read in wire order (name, type, class, TTL, RDLENGTH). Each call advances the
      // reader, so reordering corrupts every later field.
      NAME = rr.ReadDomain();
      Type = (Type)rr.ReadInt16();
      Class = (Class)rr.ReadInt16();
      TTL = rr.ReadInt32();
      RDLENGTH = rr.ReadUInt16();

      // A type with no case here leaves RECORD null.
      switch (Type)
      {
        // A and AAAA share one class. It and the NULL, WKS and TXT cases receive RDLENGTH, while
        // the other record classes read from the reader alone.
        case Type.A:
        case Type.AAAA:
          RECORD = new RecordA(rr, RDLENGTH);
          break;
        case Type.NS:
          RECORD = new RecordNS(rr);
          break;
        case Type.MD:
          RECORD = new RecordMD(rr);
          break;
        case Type.MF:
          RECORD = new RecordMF(rr);
          break;
        case Type.CNAME:
          RECORD = new RecordCNAME(rr);
          break;
        case Type.SOA:
          RECORD = new RecordSOA(rr);
          break;
        case Type.MB:
          RECORD = new RecordMB(rr);
          break;
        case Type.MG:
          RECORD = new RecordMG(rr);
          break;
        case Type.MR:
          RECORD = new RecordMR(rr);
          break;
        case Type.NULL:
          RECORD = new RecordNULL(rr, RDLENGTH);
          break;
        case Type.WKS:
          RECORD = new RecordWKS(rr, RDLENGTH);
          break;
        case Type.PTR:
          RECORD = new RecordPTR(rr);
          break;
        case Type.HINFO:
          RECORD = new RecordHINFO(rr);
          break;
        case Type.MINFO:
          RECORD = new RecordMINFO(rr);
          break;
        case Type.MX:
          RECORD = new RecordMX(rr);
          break;
        case Type.TXT:
          RECORD = new RecordTXT(rr, RDLENGTH);
          break;
      }
    }

    /// <summary>
    /// Returns a <see cref="string"/> that represents the current <see cref="ResourceRecord"/>.
    /// </summary>
    public override string ToString()
    {
      // RECORD is null for types the constructor's switch does not handle, so only name and type
      // are printed.
      return RECORD == null ? string.Format("{0} {1}", NAME, Type) : string.Format("{0} {1} {2}", NAME, Type, RECORD);
    }
  }
}

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Represents a resource record that is in the answer section.
    /// </summary>
    public class AnswerRR : ResourceRecord
  {
    /// <summary>
    /// All parsing happens in the base constructor; this subclass only marks the reply section the
    /// record came from.
    /// </summary>
    public AnswerRR(RecordReader br) : base(br)
    {
    }
  }
}

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Represents a resource record that is in the authority section.
    /// </summary>
    public class AuthorityRR : ResourceRecord
  {
    public AuthorityRR(RecordReader br) : base(br)
    {
    }
  }
}

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Represents a resource record that is in the additional section.
    /// </summary>
    public class AdditionalRR : ResourceRecord
  {
    public AdditionalRR(RecordReader br) : base(br)
    {
    }
  }
}
