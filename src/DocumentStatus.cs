/*
 * Document status stamps, Approved as 0 through PreliminaryResults as 17, numbered in declaration
 * order.
 */
using System;

internal enum DocumentStatus
{
	Approved,
	AsIs,
	Confidential,
	Departmental,
	Draft,
	Experimental,
	Expired,
	Final,
	ForComment,
	ForPublicRelease,
	NotApproved,
	NotForPublicRelease,
	Sold,
	TopSecret,
	Completed,
	Void,
	InformationOnly,
	PreliminaryResults
}
