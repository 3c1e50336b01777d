/*
 * Receives device event notifications posted to onvif/events/NotifyEvent and maps the SOAP
 * envelope to a NotificationEvent. It then looks up the owning device through IIntegralEndpoint,
 * first by the address inside the event and then by the caller's remote address. A matched
 * device's consumer processes the event. Any non-null body gets an OK reply, whether or not a
 * device matched.
 */
using AutoMapper;
using dralaria.driver.integral.module.interfaces;
using dralaria.driver.integral.module.utils;
using Microsoft.AspNetCore.Mvc;

namespace dralaria.driver.integral.module.api.controllers
{
    [Route("onvif/events")]
    public class EventsController : Controller
    {
        private IIntegralEndpoint _endPoint;
        private ILogger _logger;
        private IMapper _mapper;

        public EventsController(ILogger<EventsController> logger, IIntegralEndpoint endpoint, IMapper mapper) 
        {
            _logger = logger;
            _endPoint = endpoint;
            _mapper = mapper;
        }

        [HttpPost("NotifyEvent")]
        public async Task<IActionResult> NotifyEvent([FromBody] EventEnvelope EventText)
        {
            /*
             * According to ONVIF specification notify based event implementation, we need to return
             * immediate OK as response to device who is invoking this API, otherwise device keeps
             * on trying to send event notfiication message until reaching retry count or no response/OK
             */

            if (EventText == null)
                return await Task.FromResult(new BadRequestObjectResult("event = null"));

            // Mapping comes before the lookup because the device address is read from the mapped
            // event, not from the raw envelope.
            var evt = _mapper.Map<NotificationEvent>(EventText);

            // Find the device associated with this notification
            var device = _endPoint.GetDevice(evt.IPAddress);

            // If no device matches the event's address, try getting the device by the remote IP
            if (device == null)
            {
                device = _endPoint.GetDevice(this.HttpContext.Connection.RemoteIpAddress);
                if (device != null)
                {
                    // Records that the match came from the connection's remote address rather than
                    // the event's own address, and keeps that address with the event.
                    evt.UseContextAddress = true;
                    evt.ContextAddress = this.HttpContext.Connection.RemoteIpAddress;
                }
            }

            // If the device is found, process the message
            if (device != null)
            {
                // The OK reply is sent only after ProcessMessage finishes; RequestAborted is
                // cancelled if the caller disconnects first.
                await device.Consumer.ProcessMessage(evt, this.HttpContext.RequestAborted);
            }

            // Also returned when no device matched, so unknown senders are acknowledged rather
            // than rejected.
            return await Task.FromResult(new OkObjectResult("OK"));
        }
    }
}
