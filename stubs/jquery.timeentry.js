// Stand-in for the jQuery timeEntry plug-in, which no registry serves; scripts/start copies it into
// src/js. It keeps a 24-hour time, HH:mm, in its input: $(input).timeEntry(options) sets the input
// up (the options are not read), $(input).timeEntry('setTime', date) puts that date's time in it.
(function ($) {
    function format(hours, minutes) {
        return (hours < 10 ? '0' : '') + hours + ':' + (minutes < 10 ? '0' : '') + minutes;
    }

    $.fn.timeEntry = function (command, date) {
        return this.each(function () {
            var input = $(this);
            if (command === 'setTime') {
                input.val(format(date.getHours(), date.getMinutes()));
                return;
            }
            input.off('.timeEntry').on('change.timeEntry', function () {
                var time = /^\s*(\d{1,2})(?::(\d{1,2}))?/.exec(input.val()) || [0, 0, 0];
                input.val(format(Math.min(23, +time[1]), Math.min(59, +(time[2] || 0))));
            });
        });
    };
})(jQuery);
