/*
 * AutoMapper converter that fills a given video-surveillance event from a notification with its
 * time, category, comment, ID and priority, and returns that same destination.
 */
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class VideoSurveillanceConverter : ITypeConverter<NotificationEvent, IVideoSurveillanceEvent>
{
    public IVideoSurveillanceEvent Convert(
        NotificationEvent source, 
        IVideoSurveillanceEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Category = source.Category;
        destination.Comment = source.Comment;
        destination.ID = source.ID;
        destination.Priority = source.Priority;

        return destination;
    }
}
