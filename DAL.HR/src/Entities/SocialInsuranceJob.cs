/*
 * Lists social insurance jobs under a text code, with names, a nullable Closed flag and a nullable
 * MDT date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DAL.HR.Entities;

public partial class SocialInsuranceJob
{
    [Key]
    public string SocialInsuranceJobCode { get; set; }

    public string Name { get; set; }

    public string Arabic_Name { get; set; }

    public bool? Closed { get; set; }

    public DateTime? MDT { get; set; }
}
