// The front page slideshow: the photos listed in data.xml, one after another with captions.
function startSlideShow() {
    var request = new XMLHttpRequest();
    request.open("GET", "data.xml", true);
    request.onload = function () {
        var files = request.responseXML.getElementsByTagName("file");
        var image = document.getElementById("slide");
        var caption = document.getElementById("slideCaption");
        var current = 0;
        function show() {
            var file = files[current];
            image.src = file.getAttribute("name");
            image.width = file.getAttribute("width");
            image.height = file.getAttribute("height");
            caption.innerHTML = file.getAttribute("caption");
            current = (current + 1) % files.length;
        }
        if (files.length > 0) {
            show();
            setInterval(show, 5000);
        }
    };
    request.send();
}
