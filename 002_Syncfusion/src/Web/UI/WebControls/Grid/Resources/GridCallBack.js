// Client half of GridWebControl (the grid drawn as an image): the start-up script creates
// "new GridWebControl(ClientID, UniqueID, enableCallbacks)", may set .async and calls
// .timer(objectId, imageId, frequency). Every `frequency` milliseconds the object makes a callback
// to the control; the answer ({"html": image URL, "script": ...}, or the bare URL) becomes the
// new source of the image "<ClientID>__img".

function GridWebControl(id, uniqueId, enableCallbacks) {
	this.id = id;
	this.uniqueId = uniqueId;
	this.async = true;
	this.interval = null;
}

GridWebControl.prototype = {
	timer: function (objectId, imageId, frequency) {
		var self = this;
		this.imageId = imageId;
		if (this.interval != null) window.clearInterval(this.interval);
		this.interval = null;
		if (frequency > 0 && typeof WebForm_DoCallback == "function")
			this.interval = window.setInterval(function () { self.refresh(); }, frequency);
	},

	refresh: function () {
		var self = this;
		WebForm_DoCallback(this.uniqueId, "refresh", function (result) { self.onResult(result); }, null, null, this.async);
	},

	onResult: function (result) {
		var answer;
		try { answer = JSON.parse(result); } catch (ex) { answer = { html: result, script: "" }; }
		var img = document.getElementById(this.imageId);
		if (img != null && answer.html) img.src = answer.html;
		if (answer.script) (0, eval)(answer.script);
	}
};
