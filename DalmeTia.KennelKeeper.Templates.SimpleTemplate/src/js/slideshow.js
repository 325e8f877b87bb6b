// Shows the pictures listed in data.xml (<photo><file name width height caption/>...</photo>)
// one after another in the image "slide", each with its caption in "slideCaption".
function startSlideShow() {
    var request = new XMLHttpRequest();
    request.onload = function () {
        var files = request.responseXML.getElementsByTagName("file");
        var slide = document.getElementById("slide");
        var caption = document.getElementById("slideCaption");
        var index = 0;
        function show() {
            var file = files[index];
            slide.src = file.getAttribute("name");
            slide.width = file.getAttribute("width");
            slide.height = file.getAttribute("height");
            caption.textContent = file.getAttribute("caption");
            index = (index + 1) % files.length;
        }
        if (files.length > 0) {
            show();
            setInterval(show, 5000);
        }
    };
    request.open("GET", "data.xml");
    request.send();
}
