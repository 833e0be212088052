/*
 * Describes a local document or certificate by an optional code, English and Arabic names, and a
 * validity span held as separate year and month figures.
 */
using System;

namespace DAL.HR.Entities;

/// <summary>
/// Local Document And Certification المستندات المحلية والشهادات 
/// </summary>
public partial class LocalDocumentAndCertification
{
    /// <summary>
    /// LocalDocumentAndCertificationCode - رقم الوثيقة
    /// </summary>
    public int? DocCode { get; set; }

    /// <summary>
    /// Name - الاسم
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// Arabic_Name - الاسم عربي 
    /// </summary>
    public string Arabic_Name { get; set; } = null!;

    /// <summary>
    /// مدة الانتهاء بالسنين
    /// </summary>
    public double ExpireDurationByYears { get; set; }

    /// <summary>
    /// مدة الانتهاء بالأشهر
    /// </summary>
    public double ExpireDurationByMonths { get; set; }

    /// <summary>
    /// Non-nullable, so it holds DateTime.MinValue unless something sets it.
    /// </summary>
    public DateTime MDT { get; set; }
}
