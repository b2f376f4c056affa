/*
 * Declares one serializable entity class per timeline inside the static partial TimelineEntity,
 * each closing the generic TimelineEntity over the TimelineName marker of the same name. The data
 * store classes pair each marker with the entity bearing its name, so the names here must stay in
 * step with theirs. Qualified paths keep these nested classes apart from the same-named marker
 * types that the static using imports.
 */
using System;
using JalsaTia.Belterel.Application.Enumerate;
using static JalsaTia.Belterel.Application.Enumerate.TimelineName;
using CAFU.Timeline.Data.Entity;

namespace JalsaTia.Belterel.Data.Entity { public static partial class TimelineEntity
{
	[Serializable]
	public class BaseMake : TimelineEntity<Application.Enumerate.TimelineName.BaseMake> {}
	[Serializable]
	public class Finish : TimelineEntity<Application.Enumerate.TimelineName.Finish> {}
	[Serializable]
	public class Friend : TimelineEntity<Application.Enumerate.TimelineName.Friend> {}
	[Serializable]
	public class Make : TimelineEntity<Application.Enumerate.TimelineName.Make> {}
	[Serializable]
	public class Result : TimelineEntity<Application.Enumerate.TimelineName.Result> {}
	[Serializable]
	public class ResultMagazine : TimelineEntity<Application.Enumerate.TimelineName.ResultMagazine> {}
	[Serializable]
	public class Sticker : TimelineEntity<Application.Enumerate.TimelineName.Sticker> {}
	[Serializable]
	public class Title : TimelineEntity<Application.Enumerate.TimelineName.Title> {}
	[Serializable]
	public class TitleParent : TimelineEntity<Application.Enumerate.TimelineName.TitleParent> {}
} }
